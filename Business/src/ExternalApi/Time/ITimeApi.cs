/*
 * Declares an external API that asynchronously returns a DateTime.
 */
using QUASATEC.Core.Exceptions;

namespace Business.ExternalApi.Time
{
    public interface ITimeApi : IExternalApi
    {
        Task<DateTime> GetTime();
    }
}
