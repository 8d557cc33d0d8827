/*
 * Serves two report endpoints backed by IDorlariaReports, passing paging and date arguments from
 * the query string straight to the report service and returning its paged result with 200 OK.
 */
using Asp.Versioning;
using Business.Abstract;
using Models.Common;
using Models.Models;
using Models.Models.DorlariaReports;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using QUASATEC.Core.Controller;
using QUASATEC.Core.Paging;
using Models.Models.Stock;

namespace Web.API.Controllers.V1
{
    [ApiController]
    [Route("v{version:apiVersion}/[controller]")]
    [ApiVersion("1")]
    public class DorlariaReportsController : BaseController
    {
        private readonly IDorlariaReports _dorlariaReports;
        public DorlariaReportsController(IDorlariaReports dorlariaReports)
        {
            _dorlariaReports = dorlariaReports;
        }
        /// <summary>
        /// Gün içi fiyat değişim raporu
        /// </summary>
        /// <returns></returns>

        [HttpGet("IntradayPriceChangeReport")]
        public IActionResult IntradayPriceChangeReport([FromQuery] PageRequest pageRequest, DateTime StartDate, DateTime EndDate)
        {
            // StartDate and EndDate have no [FromQuery] attribute, but as simple types in an
            // [ApiController] action they are still bound from the query string.
            EnumerableModel<IntradayPriceChangeReportModel> response = _dorlariaReports.IntradayPriceChangeReport(pageRequest, StartDate, EndDate);
            return Ok(response);
        }

        /// <summary>
        /// Cari Hareketler Raporu
        /// </summary>
        /// <returns></returns>

        [HttpGet("CurrentMovements")]
        public IActionResult CurrentMovements([FromQuery] PageRequest pageRequest, string CurrentCode, DateTime TransferDate, DateTime StartDate, DateTime EndDate)
        {
            // CurrentCode and TransferDate are forwarded along with the date range in the order
            // the report method takes them: code, transfer date, start, end.
            EnumerableModel<CurrentMovementsModel> response = _dorlariaReports.CurrentMovements(pageRequest,CurrentCode,TransferDate, StartDate, EndDate);
            return Ok(response);
        }
    }
}
