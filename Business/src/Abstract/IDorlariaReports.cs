/*
 * Declares paged reports over price changes and current account movements.
 */
using Models.Common;
using Models.Models.DorlariaReports;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;

namespace Business.Abstract;

public interface IDorlariaReports : IBusinessService
{
    // IntradayPriceChangeReport
    EnumerableModel<IntradayPriceChangeReportModel> IntradayPriceChangeReport(PageRequest pageRequest, DateTime startDate, DateTime endDate);
    /// <summary>
    /// Besides the start and end dates and the current code, this report also takes a separate
    /// transferDate.
    /// </summary>
    EnumerableModel<CurrentMovementsModel> CurrentMovements(PageRequest pageRequest, string currentCode, DateTime transferDate, DateTime startDate, DateTime endDate);
}
