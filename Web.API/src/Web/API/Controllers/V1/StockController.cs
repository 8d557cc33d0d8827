/*
 * Provides stock, barcode and quantity endpoints that delegate to IStockService, plus a warehouse
 * balance report that runs its own SQL. GetWarehouseBalance reads a named connection string from
 * IConfiguration and opens a new connection for each request. It runs one parameterized query over
 * STOKLAR and STOK_HAREKETLERI and maps each result row into GetWarehouseBalanceResponseModel.
 * GetWarehouseBalanceRequestModel supplies the depot number, a date window and four text filters
 * for that query.
 */
using Asp.Versioning;
using Business.Abstract;
using DataAccess.Dtos.Stock;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Data.SqlClient;
using Models.Common;
using Models.Models.Stock;
using Newtonsoft.Json;
using QUASATEC.Core.Controller;
using QUASATEC.Core.Paging;
using Microsoft.AspNetCore.Builder;
using System.Data;

namespace Web.API.Controllers.V1
{
    [ApiController]
    [Route("v{version:apiVersion}/[controller]")]
    [ApiVersion("1")]
    public class StockController : BaseController
    {
        private readonly IStockService _stockService;
        private readonly IConfiguration _configuration;

        public StockController(IStockService stockService, IConfiguration configuration)
        {
            _stockService = stockService;
            _configuration = configuration;
        }

        [HttpGet("GetStockByCode")]
        public IActionResult GetStockByCode([FromQuery] string code)
        {
            // The second argument is fixed to true here, so callers cannot choose it from the
            // request; GetBarcodeByCode does the same.
            StockModel result = _stockService.GetStockByCode(code, true);
            return Ok(result);
        }

        [HttpGet("GetStockWithDetailByCode")]
        public IActionResult GetStockWithDetailByCode([FromQuery] string code)
        {
            StockWithDetailModel result = _stockService.GetStockWithDetailByCode(code);
            return Ok(result);
        }
        [HttpGet("GetStocks")]
        public async Task<IActionResult> GetStocks([FromQuery] PageRequest pageRequest)
        {
            // GetStocks and GetStocksWithDetail await asynchronous service calls, while the other
            // actions call the service synchronously.
            EnumerableModel<StockModel> result = await _stockService.GetStocks(pageRequest);
            return Ok(result);
        }

        [HttpGet("GetStocksWithDetail")]
        public async Task<IActionResult> GetStocksWithDetail([FromQuery] PageRequest pageRequest)
        {
            EnumerableModel<StockWithDetailModel> result = await _stockService.GetStocksWithDetail(pageRequest);
            return Ok(result);
        }

        [HttpGet("GetStocksByLastUpdate")]
        public IActionResult GetStocksByLastUpdate([FromQuery] PageRequest pageRequest, [FromQuery] DateTime lastUpdate, [FromQuery] int? DepotNo)
        {
            // DepotNo is nullable and is passed through as null when omitted;
            // GetStocksWithDetailByLastUpdate has no depot parameter.
            EnumerableModel<StockModel> result = _stockService.GetStocksByLastUpdate(pageRequest, lastUpdate,DepotNo);
            return Ok(result);
        }

        [HttpGet("GetStocksWithDetailByLastUpdate")]
        public IActionResult GetStocksWithDetailByLastUpdate([FromQuery] PageRequest pageRequest, [FromQuery] DateTime lastUpdate)
        {
            EnumerableModel<StockWithDetailModel> result = _stockService.GetStocksWithDetailByLastUpdate(pageRequest, lastUpdate);
            return Ok(result);
        }

        [HttpGet("GetQuantityInSelfDepot")]
        public IActionResult GetQuantityInSelfDepot([FromQuery] string stockCode)
        {
            QuantityInDepotsModel response = _stockService.GetQuantityInSelfDepot(stockCode);
            return Ok(response);
        }

        [HttpGet("GetQuantityInDepots")]
        public IActionResult GetQuantityInDepots([FromQuery] string stockCode)
        {
            // Returns a plain List rather than a paged EnumerableModel, so whatever the service
            // yields comes back in one unpaged response; GetQuantityInDepotsWithUnits behaves the
            // same way.
            List<QuantityInDepotsModel> response = _stockService.GetQuantityInDepots(stockCode);
            return Ok(response);
        }
        [HttpGet("GetQuantityInDepotsWithUnits")]
        public IActionResult GetQuantityInDepotsWithUnits([FromQuery] string stockCode)
        {
            List<QuantityInDepotsModel> response = _stockService.GetQuantityInDepotsWithUnits(stockCode);
            return Ok(response);
        }
        [HttpGet("GetBarcodeByCode")]
        public IActionResult GetBarcodeByCode([FromQuery] string code)
        {
            BarcodeModel result = _stockService.GetBarcodeByCode(code, true);
            return Ok(result);
        }
        [HttpGet("GetBarcodes")]
        public IActionResult GetBarcodes([FromQuery] PageRequest pageRequest)
        {
            EnumerableModel<BarcodeModel> result = _stockService.GetBarcodes(pageRequest);
            return Ok(result);
        }
        [HttpGet("GetBarcodesByLastUpdate")]
        public IActionResult GetBarcodesByLastUpdate([FromQuery] PageRequest pageRequest, [FromQuery] DateTime lastUpdate)
        {
            EnumerableModel<BarcodeModel> result = _stockService.GetBarcodesByLastUpdate(pageRequest, lastUpdate);
            return Ok(result);
        }

        [HttpPost("AddStock")]
        public IActionResult AddStock([FromBody] StockAddModel model)
        {
            string result = _stockService.AddStock(model);
            return Ok(result);
        }

        [HttpPost("AddBarcode")]
        public IActionResult AddBarcode([FromBody] BarcodeAddModel model)
        {
            string result = _stockService.AddBarcode(model);
            return Ok(result);
        }

        [HttpGet("GetWarehouseBalance")]
        public IActionResult GetWarehouseBalance([FromQuery] GetWarehouseBalanceRequestModel model)
        {
            try
                {
                var connectionString = _configuration.GetConnectionString("DorlariaConnectionString");

                var response = new List<GetWarehouseBalanceResponseModel>();

                // The using block disposes the connection when the query finishes or throws, so no
                // connection outlives the request.
                using (var dorlariaDb = new SqlConnection(connectionString))
                {
                    dorlariaDb.Open();

                    // The query builds three per-stock sums from STOK_HAREKETLERI, each signed by
                    // CASE sth_tip WHEN 0 THEN 1 ELSE -1 and rounded to one decimal. Devir nets
                    // types 0, 1 and 2 dated before @Tarih1 for rows whose entry depot is @DepoNo.
                    // Giris sums type 0 rows entering @DepoNo inside the window. Cikis sums type 1
                    // rows leaving @DepoNo inside the window; these come out negative and are
                    // flipped back by *-1. LEFT OUTER JOINs keep stocks with no movement, and
                    // ISNULL turns their missing sums into 0.
                    var sqlQuery = $@"
 		SELECT stockCode, stockName, [transfer],[input],[output], [transfer]+[input]-[output] as remainder FROM (
		SELECT sto_kod as stockCode, sto_isim as stockName, ISNULL(Devir.miktar,0) as [transfer]
		, ISNULL(Giris.miktar,0) as [input], ISNULL(Cikis.miktar,0)*-1 as [output]  FROM STOKLAR S 

		LEFT OUTER JOIN  --Devir
		(SELECT sth_stok_kod, ROUND(SUM(CASE sth_tip WHEN 0 THEN 1 ELSE -1 END * sth_miktar),1) as miktar  
		FROM STOK_HAREKETLERI 
		WHERE sth_tip IN (0,1,2) AND sth_tarih<@Tarih1 AND (sth_giris_depo_no=@DepoNo)
		GROUP BY sth_stok_kod) Devir ON S.sto_kod=Devir.sth_stok_kod 

		 LEFT OUTER JOIN  --Girenler
		(SELECT sth_stok_kod, ROUND(SUM(CASE sth_tip WHEN 0 THEN 1 ELSE -1 END * sth_miktar),1) as miktar  
		FROM STOK_HAREKETLERI 
		WHERE sth_tip =0 AND sth_tarih>=@Tarih1 and sth_tarih<=@tarih2  AND (sth_giris_depo_no=@DepoNo)
		GROUP BY sth_stok_kod) Giris ON S.sto_kod=Giris.sth_stok_kod

		LEFT OUTER JOIN  --Cikanlar
		(SELECT sth_stok_kod, ROUND(SUM(CASE sth_tip WHEN 0 THEN 1 ELSE -1 END * sth_miktar),1) as miktar  
		FROM STOK_HAREKETLERI 
		WHERE sth_tip =1 AND sth_tarih>=@Tarih1 and sth_tarih<=@tarih2  AND (sth_cikis_depo_no=@DepoNo)
		GROUP BY sth_stok_kod) Cikis ON S.sto_kod=Cikis.sth_stok_kod

		WHERE (@StockCode1<>'' AND S.sto_kod>=@StockCode1 or @StockCode1='') and (@StockCode2<>'' AND S.sto_kod<=@StockCode2 OR @StockCode2='')
           AND (@StockCode<>'' AND S.sto_kod like '%' + @StockCode + '%' OR @StockCode='')
           AND (@StockName<>'' AND S.sto_isim like '%' + @StockName + '%' OR @StockName='')
		) X
		ORDER BY stockCode ";

                    var queryCommand = new SqlCommand(sqlQuery, dorlariaDb);

                    // DepotNo is an int with no default value, so a request that omits it queries
                    // depot 0.
                    queryCommand.Parameters.AddWithValue("@DepoNo", model.DepotNo);
                    // The WHERE clause treats an empty string as "no filter", which is why null
                    // properties are sent as "". StockCode1 and StockCode2 are inclusive lower and
                    // upper bounds on sto_kod, while StockCode and StockName are substring matches
                    // through LIKE '%...%'. For example, StockCode1 "A100" with StockCode2 ""
                    // keeps every code from A100 upward.
                    queryCommand.Parameters.AddWithValue("@StockCode", model.StockCode != null ? model.StockCode : "");
                    queryCommand.Parameters.AddWithValue("@StockName", model.StockName != null ? model.StockName : "");
                    queryCommand.Parameters.AddWithValue("@StockCode1", model.StockCode1 != null ? model.StockCode1 : "");
                    queryCommand.Parameters.AddWithValue("@StockCode2", model.StockCode2 != null ? model.StockCode2 : "");
                    // @Tarih1 splits the data twice: movements before it form the opening
                    // transfer, and movements from it onward (inclusive) count as input or output
                    // up to and including @Tarih2.
                    queryCommand.Parameters.AddWithValue("@Tarih1", model.StartDate);
                    queryCommand.Parameters.AddWithValue("@Tarih2", model.EndDate);


                    SqlDataAdapter adapter = new SqlDataAdapter(queryCommand);
                    DataTable dataTable = new DataTable();
                    // Fill reads the whole result set into the DataTable at once; because the
                    // connection is already open, Fill leaves it open for the using block to
                    // close.
                    adapter.Fill(dataTable);
                    

                    foreach (DataRow dr in dataTable.Rows)
                    {

                        // Each numeric column is unboxed directly as double, which requires the
                        // query to return float values with NULLs already replaced by ISNULL. A
                        // stock with transfer 10, input 5 and output 3 maps to remainder 10 + 5 -
                        // 3 = 12.
                        response.Add(new GetWarehouseBalanceResponseModel
                        {
                            stockCode = dr["stockCode"]?.ToString(),
                            stockName = dr["stockName"]?.ToString(),
                            transfer = (double)dr["transfer"],
                            input = (double)dr["input"],
                            output = (double)dr["output"],
                            remainder= (double)dr["remainder"]
                        });
                    }
                }


                return Ok(response);

            }
            catch (Exception ex)
            {
                // Any failure, from opening the connection to a cast while mapping rows, is
                // reported as 400 Bad Request carrying only ex.Message.
                return BadRequest(ex.Message);
            }
        }

    }

    /// <summary>
    /// Without explicit values, the text filters start as "", and the window runs from yesterday at
    /// 00:00 to today at 00:00, computed when the model instance is created.
    /// </summary>
    public class GetWarehouseBalanceRequestModel : PageRequestModel
    {
        public string StockCode1 { get; set; } = "";
        public string StockCode2 { get; set; } = "";
        public string StockCode { get; set; } = "";
        public string StockName { get; set; } = "";
        public int DepotNo { get; set; }
        public DateTime StartDate { get; set; } = DateTime.Today.AddDays(-1);
        public DateTime EndDate { get; set; } = DateTime.Today;
    }

    /// <summary>
    /// One row of the balance report; the property names match the column aliases that the mapping
    /// loop reads by name.
    /// </summary>
    public class GetWarehouseBalanceResponseModel
    {
        public string stockCode { get; set; } = "";
        public string stockName { get; set; } = "";
        public double transfer { get; set; } = 0;
        public double input { get; set; } = 0;
        public double output { get; set; } = 0;
        public double remainder { get; set; } = 0;
    }

}
