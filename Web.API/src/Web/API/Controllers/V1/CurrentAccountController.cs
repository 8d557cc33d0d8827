/*
 * Exposes versioned HTTP endpoints for current accounts, their addresses and payment plans. Most
 * actions pass query or body values straight to the injected ICurrentAccountService and wrap its
 * result in an Ok response. The paged listings bind a PageRequest from the query string, and the
 * ByLastUpdate variants also bind a lastUpdate DateTime. GetPaymentPlans is the exception: it
 * skips the service, opens its own SqlConnection using a connection string from IConfiguration,
 * and maps the rows into GetPaymentPlansResponseModel.
 */
using Business.Abstract;
using Domain.Dorlaria.Constants;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Models.Common;
using Models.Models.CurrentAccount;
using QUASATEC.Core.Controller;
using QUASATEC.Core.Paging;

namespace Web.API.Controllers.V1
{
    /// <summary>
    /// The version is the first path segment and [controller] becomes the class name without its
    /// Controller suffix, so routes look like v1/CurrentAccount/GetCurrentAccountByCode.
    /// </summary>
    [ApiController]
    [Route("v{version:apiVersion}/[controller]")]
    [Asp.Versioning.ApiVersion("1")]
    public class CurrentAccountController : BaseController
    {
        /// <summary>
        /// Every action except GetPaymentPlans delegates to this service; it is assigned only in
        /// the constructor.
        /// </summary>
        private ICurrentAccountService _currentAccountService;
        /// <summary>
        /// Read only by GetPaymentPlans, to look up its connection string.
        /// </summary>
        private readonly IConfiguration _configuration;
        public CurrentAccountController(ICurrentAccountService currentAccountService, IConfiguration configuration)
        {
            _currentAccountService = currentAccountService;
            _configuration = configuration;
        }

        [HttpGet("GetCurrentAccountByCode")]
        public IActionResult GetCurrentAccountByCode([FromQuery] string code)
        {
            // If the service returns null, ASP.NET Core's default formatters write Ok(null) as a
            // 204 with no body rather than a 200.
            CurrentAccountModel model = _currentAccountService.GetCurrentAccountByCode(code);
            return Ok(model);
        }

        /// <summary>
        /// When the query omits currentKind, the enum's zero value is passed on to the service.
        /// </summary>
        [HttpGet("GetCustomerBalance")]
        public IActionResult GetCustomerBalance([FromQuery] string code, [FromQuery] HesapHizmetCinsleri currentKind = default)
        {
            CurrentAccountBalanceModel model = _currentAccountService.GetCustomerBalance(code, currentKind);
            return Ok(model);
        }

        [HttpGet("GetCurrentAccounts")]
        public async Task<IActionResult> GetCurrentAccounts([FromQuery] PageRequest pageRequest)
        {
            // The only asynchronous action; the request thread is released while the service call
            // is awaited.
            EnumerableModel<CurrentAccountModel> result = await _currentAccountService.GetCurrentAccounts(pageRequest);

            return Ok(result);
        }

        [HttpGet("GetCurrentAccountsByLastUpdate")]
        public IActionResult GetCurrentAccountsByLastUpdate([FromQuery] PageRequest pageRequest, [FromQuery] DateTime lastUpdate)
        {
            EnumerableModel<CurrentAccountModel> models = _currentAccountService.GetCurrentAccountsByLastUpdate(pageRequest, lastUpdate);
            return Ok(models);
        }

        [HttpPost("AddCurrentAccount")]
        public IActionResult AddCurrentAccount([FromBody] CurrentAccountAddModel currentAccount)
        {
            // The controller does no validation of its own, and the service's string comes back
            // unchanged as the 200 body.
            string result = _currentAccountService.AddCurrentAccount(currentAccount);
            return Ok(result);
        }

        [HttpPost("UpdateCurrentAccount")]
        public IActionResult UpdateCurrentAccount([FromBody] CurrentAccountUpdateModel currentAccount)
        {
            // Updates use POST, like AddCurrentAccount, and return the service's string in the
            // same way.
            string result = _currentAccountService.UpdateCurrentAccount(currentAccount);
            return Ok(result);
        }

        [HttpGet("GetCurrentAccountAddressByCodeAndNo")]
        public IActionResult GetCurrentAccountAddressByCodeAndNo([FromQuery] string code, [FromQuery] int no)
        {
            CurrentAccountAddressModel result = _currentAccountService.GetCurrentAccountAddressByCodeAndNo(code, no);
            return Ok(result);
        }

        [HttpGet("GetCurrentAccountAddressesByCode")]
        public IActionResult GetCurrentAccountAddressesByCode([FromQuery] string code)
        {
            // Returns every address for one account code with no paging, unlike
            // GetCurrentAccountAddresses, which pages across all accounts.
            List<CurrentAccountAddressModel> result = _currentAccountService.GetCurrentAccountAddressesByCode(code);
            return Ok(result);
        }

        [HttpGet("GetCurrentAccountAddresses")]
        public IActionResult GetCurrentAccountAddresses([FromQuery] PageRequest pageRequest)
        {
            EnumerableModel<CurrentAccountAddressModel> models = _currentAccountService.GetCurrentAccountAddresses(pageRequest);
            return Ok(models);
        }

        [HttpGet("GetCurrentAccountAddressesByLastUpdate")]
        public IActionResult GetCurrentAccountAddressesByLastUpdate([FromQuery] PageRequest pageRequest, [FromQuery] DateTime lastUpdate)
        {
            EnumerableModel<CurrentAccountAddressModel> models = _currentAccountService.GetCurrentAccountAddressesByLastUpdate(pageRequest, lastUpdate);
            return Ok(models);
        }
        /// <summary>
        /// Reads payment plans directly from the accounting database rather than through the
        /// service, returning every row of ODEME_PLANLARI with no paging.
        /// </summary>
        [HttpGet("GetPaymentPlans")]
        public IActionResult GetPaymentPlans()
        {
            try
            {
                // The connection string is read from the app's own configuration.
                string? connectionString = _configuration.GetConnectionString("DorlariaConnectionString");
                // The list is created outside the using block so it is still available after the
                // connection is disposed.
                var result = new List<GetPaymentPlansResponseModel>();
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    // The query has no parameters and no filter, so the response size grows with
                    // the table.
                    string sqlQuery = "SELECT odp_no, odp_kodu, odp_adi FROM ODEME_PLANLARI";
                    SqlCommand command = new SqlCommand(sqlQuery, connection);
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    System.Data.DataTable dataTable = new System.Data.DataTable();
                    // Fill loads the whole result into memory before mapping; the connection is
                    // disposed when the using block ends.
                    adapter.Fill(dataTable);
                    foreach (System.Data.DataRow dr in dataTable.Rows)
                    {
                        // odp_no uses a direct int cast, so a DBNull or non-int value throws
                        // InvalidCastException, and the catch turns that into a 400. The text
                        // columns go through ToString, which turns DBNull into an empty string.
                        result.Add(new GetPaymentPlansResponseModel
                        {
                            odp_no = (int)dr["odp_no"],
                            odp_kodu = dr["odp_kodu"]?.ToString(),
                            odp_adi = dr["odp_adi"]?.ToString(),
                        });
                    }
                }
                // A table with no rows gives a 200 with an empty JSON array.
                return Ok(result);
            }
            catch (Exception ex)
            {
                // Any failure, including a missing connection string or a failed Open, is returned
                // to the caller as a 400 carrying the exception's message.
                return BadRequest(ex.Message);
            }
        }
    }
    /// <summary>
    /// Inherits PageRequestModel, so its paging members also appear in each returned item.
    /// </summary>
    public class GetPaymentPlansResponseModel : PageRequestModel
    {
        public int odp_no { get; set; }
        /// <summary>
        /// Starts as an empty string; the mapped value is never null, because a DataRow holds
        /// DBNull rather than null.
        /// </summary>
        public string odp_kodu { get; set; } = "";
        public string odp_adi { get; set; } = "";
    }
}
