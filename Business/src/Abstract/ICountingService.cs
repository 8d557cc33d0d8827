/*
 * Declares a contract that submits a counting header and returns a counting response.
 */
using Models.Models.Counting;
using QUASATEC.Core.Interfaces;

namespace Business.Abstract;

public interface ICountingService : IBusinessService
{
    CountingResponseModel AddCountResult(CountingHeaderAddModel header);
}
