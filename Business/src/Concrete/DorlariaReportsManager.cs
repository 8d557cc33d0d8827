/*
 * Serves two paged report queries over the Dorlaria database through the IDorlariaReports
 * contract. The intraday price report reads through an Entity Framework context made per call from
 * the injected factory, then groups, maps with AutoMapper and pages in memory. The
 * current-movements report checks the account code first, then runs raw SQL against a table-valued
 * function over a connection built from configuration. It copies the rows into models by hand and
 * returns them all, without paging.
 */
using AutoMapper;
using Autofac;
using Business.Abstract;
using Business.Rules;
using Castle.Core.Logging;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Entities.V16;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Models.Common;
using Models.Models.DorlariaReports;
using QUASATEC.Core.Aspects.Autofac.Security;
using QUASATEC.Core.Aspects.Autofac.Transaction;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;
using System.Data;
using IDbTransaction = System.Data.IDbTransaction;

namespace Business.Concrete
{
    public class DorlariaReportsManager : IDorlariaReports,IBusinessService
    {
        private readonly IConfiguration _configuration;
        private readonly IDbContextFactory<DorlariaDbContext> _factory;
        private readonly IMapper _mapper;
        /// <summary>
        /// The factory supplies a fresh context to each call, so no context or connection outlives
        /// a request.
        /// </summary>
        public DorlariaReportsManager(IConfiguration configuration,IDbContextFactory<DorlariaDbContext> factory, IMapper mapper)
        {
            _configuration = configuration;
            _factory = factory;
            _mapper = mapper;
        }

        [SecuredOperation("IntradayPriceChangeReport")]
        public EnumerableModel<IntradayPriceChangeReportModel> IntradayPriceChangeReport(PageRequest pageRequest, DateTime startDate, DateTime endDate)
        {
            // The using block disposes the context before the result leaves the method, so all
            // querying and materialising happens inside it.
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                // Both date bounds are inclusive. AsNoTracking fits here because the entities are
                // only read and mapped.
                List<StockPriceChanges_V16> stockPriceChanges = context.StockPriceChanges
                    .Include(x=>x.Stock_V16).Where(x => x.fid_tarih >= startDate && x.fid_tarih <= endDate)
                    .AsNoTracking()
                    .ToList();

               

                // This keeps one row per fid_stok_kod, the one with the latest fid_tarih. For
                // example, three changes to one stock in the range leave only the newest. The
                // result is sorted by stock code so pages come out in a fixed order.
                List<StockPriceChanges_V16> distinctItems = stockPriceChanges
                    .GroupBy(x => x.fid_stok_kod)
                    .Select(g => g.OrderByDescending(x => x.fid_tarih).First())
                    .OrderBy(x => x.fid_stok_kod)
                    .ToList();

      
                List<IntradayPriceChangeReportModel> intradayPriceChangeReportModels = _mapper.Map<List<IntradayPriceChangeReportModel>>(distinctItems);

                // Paging is zero-based and done in memory after mapping. With PageSize 20 and Page
                // 2, it skips 40 and returns items 41 to 60, and a page past the end comes back
                // empty.
                List<IntradayPriceChangeReportModel> paginationData = intradayPriceChangeReportModels
                    .Skip(pageRequest.PageSize * pageRequest.Page)
                    .Take(pageRequest.PageSize)
                    .ToList();

                // Count is the number of distinct stocks before paging, so a caller can work out
                // the page total.
                return new EnumerableModel<IntradayPriceChangeReportModel>
                {
                    Items = paginationData,
                    Index = pageRequest.Page,
                    Size = pageRequest.PageSize,
                    Count = intradayPriceChangeReportModels.Count
                };

            }

        }

        [SecuredOperation("CurrentMovements","ByPass")]
        public EnumerableModel<CurrentMovementsModel> CurrentMovements(PageRequest pageRequest,string currentCode, DateTime transferDate, DateTime startDate, DateTime endDate) 
        {
            // The account rule runs before any connection is opened.
            CurrentAccountRules.CurrentAccountShouldExists(currentCode);

            string connectionString = _configuration.GetConnectionString("DorlariaConnectionString");
            // The query copies each parameter into a local variable and uses only those in the
            // call to fn_CariFoy. EvrakNo is just the number when the series column is empty, and
            // otherwise the series, a space and the number, such as "A 15". Rows come back ordered
            // by date, document type, series and number.
            string query = @"
            declare @CariKoduS nvarchar(50)=@CariKodu;
            declare @DevirTarihiS datetime =@DevirTarihi;
            declare @BaslangicTarihiS datetime =@BaslangicTarihi;
            declare @BitisTarihiS datetime=@BitisTarihi;
        SELECT [msg_S_0089] AS HareketTarihi,
               (CASE WHEN [msg_S_0090] = '' THEN CONVERT(NVARCHAR(20), [msg_S_0091]) 
                     ELSE [msg_S_0090] + ' ' + CONVERT(NVARCHAR(20), [msg_S_0091]) END) AS EvrakNo,
               [msg_S_0094] AS EvrakTipi,
               [msg_S_0098] AS VadeTarihi,
               [msg_S_0101\T] AS AnaDovizBorc,
               [msg_S_0102\T] AS AnaDovizAlacak 
        FROM dbo.fn_CariFoy(N'', 0, @CariKoduS, NULL, @DevirTarihiS, @BaslangicTarihiS, @BitisTarihiS, 0, N'') 
        ORDER BY [msg_S_0089], [msg_S_0094], [msg_S_0090], [msg_S_0091]";

            List<CurrentMovementsModel> currentMovements = new List<CurrentMovementsModel>();

            using (SqlConnection sqlConnection = new SqlConnection(connectionString))
            {
                sqlConnection.Open();



                using (SqlCommand sqlCommand = new SqlCommand(query, sqlConnection))
                {
                    // A null account code is sent as DBNull because AddWithValue cannot take a
                    // null value. The three dates are typed explicitly as SQL datetime.
                    sqlCommand.Parameters.AddWithValue("@CariKodu",currentCode??(object)DBNull.Value);
                    sqlCommand.Parameters.Add("@DevirTarihi",SqlDbType.DateTime).Value=transferDate;
                    sqlCommand.Parameters.Add("@BaslangicTarihi", SqlDbType.DateTime).Value = startDate;
                    sqlCommand.Parameters.Add("@BitisTarihi", SqlDbType.DateTime).Value = endDate;

              
                    using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCommand))
                    {
                        System.Data.DataTable dataTable = new System.Data.DataTable();
                        // Fill loads the whole result set into memory before any rows are mapped.
                        adapter.Fill(dataTable);

                       
                        foreach (DataRow row in dataTable.Rows)
                        {
                            // A database null becomes DateTime.MinValue for dates and 0 for
                            // amounts. The text columns go through ToString, which gives an empty
                            // string for DBNull.
                            currentMovements.Add(new CurrentMovementsModel
                            {

                                MovementDate = row["HareketTarihi"] != DBNull.Value ? Convert.ToDateTime(row["HareketTarihi"]) : DateTime.MinValue,
                                DocumentSerialNo = row["EvrakNo"]?.ToString(),
                                DocumentType = row["EvrakTipi"]?.ToString(),
                                DueDate = row["VadeTarihi"] != DBNull.Value ? Convert.ToDateTime(row["VadeTarihi"]) : DateTime.MinValue,
                                MainForeignCurrencyDebt = row["AnaDovizBorc"] != DBNull.Value ? Convert.ToDouble(row["AnaDovizBorc"]) : 0,
                                MainForeignCurrencyReceivable = row["AnaDovizAlacak"] != DBNull.Value ? Convert.ToDouble(row["AnaDovizAlacak"]) : 0


                            });
                        }
                    }
                }

                // Every row is returned. Index and Size only echo the request, and Count keeps its
                // default.
                return new EnumerableModel<CurrentMovementsModel>
                {
                    Index = pageRequest.Page,
                    Size = pageRequest.PageSize,
                    Items = currentMovements
                };

            }

          
        }



    }
}
