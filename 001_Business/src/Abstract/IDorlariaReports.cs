using Models.Common;
using Models.Models.DorlariaReports;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;

namespace Business.Abstract;

public interface IDorlariaReports : IBusinessService
{
    // IntradayPriceChangeReport
    EnumerableModel<IntradayPriceChangeReportModel> IntradayPriceChangeReport(PageRequest pageRequest, DateTime StartDate, DateTime EndDate);
    /// <summary>
    /// Besides the start and end range, a separate transfer date must be given.
    /// </summary>
    EnumerableModel<CurrentMovementsModel> CurrentMovements(PageRequest pageRequest, string CurrentCode, DateTime TransferDate, DateTime StartDate, DateTime EndDate);
}
