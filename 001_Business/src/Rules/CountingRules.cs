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
        /// Only an empty list is rejected; a null model or a null Details list makes the
        /// conditional expression evaluate to null, the comparison fails and no exception is
        /// thrown.
        /// </summary>
        public static void DetailsShouldBe(CountingHeaderAddModel model)
        {
            if (model?.Details.Count == 0)
                throw new BusinessException("Sayım detayı girilmesi zorunludur.");
        }

    }
}
