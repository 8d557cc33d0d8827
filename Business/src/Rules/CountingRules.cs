using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Interfaces;
using Models.Models.Counting;

namespace Business.Rules
{
    public class CountingRules : IBusinessRule
    {
        public CountingRules()
        {
        }

        /// <summary>
        /// A missing or empty Details list is rejected; a null model passes.
        /// </summary>
        public static void DetailsShouldNotBeEmpty(CountingHeaderAddModel model)
        {
            if (model != null && (model.Details?.Count ?? 0) == 0)
                throw new BusinessException("Sayım detayı girilmesi zorunludur.");
        }

    }
}
