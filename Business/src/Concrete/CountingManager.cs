/*
 * Records a stock count sent by a mobile client, reading the user from the Aldara database and
 * writing count rows to the Dorlaria database. AddCountResult runs every submission under one
 * shared lock object. A mobile UUID that was already seen is answered with the document number
 * stored for it. Otherwise, inside a transaction on the Dorlaria context, the code may first
 * create placeholder stock and barcode records for unknown codes. It then takes the next document
 * number for the date and depot and adds one count row per detail. Only after commit is the UUID
 * recorded with that number.
 */
using AutoMapper;
using Business.Mobile;
using Business.Rules;
using DataAccess.Aldara.Abstract;
using DataAccess.Aldara.EF;
using DataAccess.Dorlaria.Abstract;
using DataAccess.Dorlaria.EF;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Configuration;
using Models.Models.Counting;
using Models.Models.Stock;
using Models.Models.User;
using QUASATEC.Core.Aspects.Autofac.Logging;
using QUASATEC.Core.Aspects.Autofac.Security;
using QUASATEC.Core.Aspects.Autofac.Transaction;
using QUASATEC.Core.Extensions;
using static QUASATEC.Core.Extensions.ReflectionExtensions;
using QUASATEC.Core.Logging.Serilog.Logger;
using Business.Abstract;
using Microsoft.AspNetCore.Http;
using Domain.Aldara.Entities;
using Domain.Dorlaria.Entities.V16;
using Domain.Dorlaria.Constants;

namespace Business.Concrete
{
    public class CountingManager : ICountingService
    {
        /// <summary>
        /// Each call creates its own Dorlaria context from this factory, for stock, barcode and
        /// count tables; the Aldara factory supplies the context used only for the user lookup.
        /// </summary>
        private IDbContextFactory<DorlariaDbContext> factory;
        private IDbContextFactory<AldaraDbContext> appFactory;
        private IUserDal userDal;
        private IStockDal stockDal;
        private ICountResultDal countResultDal;
        private IBarcodeDefinitionDal barcodeDefinitionDal;
        private IConfiguration configuration;
        private IHttpContextAccessor httpContextAccessor;
        private StockRules stockRules;
        /// <summary>
        /// Holds the pairs of mobile UUID and document number that let a resent submission be
        /// recognised and answered without writing again.
        /// </summary>
        private readonly IMobileUuidService _mobileUuidService;
        private IMapper mapper;
        public CountingManager(
            IDbContextFactory<DorlariaDbContext> factory,
            IDbContextFactory<AldaraDbContext> appFactory,
            IUserDal userDal,
            IStockDal stockDal,
            ICountResultDal countResultDal,
            IBarcodeDefinitionDal barcodeDefinitionDal,
            IConfiguration configuration,
            IHttpContextAccessor httpContextAccessor,
            IMobileUuidService mobileUuidService,
            StockRules stockRules,
            IMapper mapper)
        {
            this.factory = factory;
            this.appFactory = appFactory;
            this.userDal = userDal;
            this.stockDal = stockDal;
            this.countResultDal = countResultDal;
            this.barcodeDefinitionDal = barcodeDefinitionDal;
            this.configuration = configuration;
            this.httpContextAccessor = httpContextAccessor;
            this.stockRules = stockRules;
            this.mapper = mapper;
            _mobileUuidService = mobileUuidService;
        }
        /// <summary>
        /// Returns Success false with the earlier number for a known UUID, the stored GUID and
        /// number when a detail GUID already exists, and otherwise DocumentNo, DetailRowCount and
        /// Date; any exception inside the transaction rolls it back and is rethrown.
        /// </summary>
        [SecuredOperation("ByPass")]
        [SerilogAspect(typeof(FileLogger))]
        public CountingResponseModel AddCountResult(CountingHeaderAddModel header)
        {
            // Holding the lock keeps the UUID check, the read of the last document number and the
            // inserts of one call from interleaving with another call that takes the same lock, so
            // two submissions cannot be given the same number.
            lock (DorlariaStatic.LockObject)
            {
                try
                {
                    var mobileUuids = _mobileUuidService.LoadMobileUuids();

                    var mobileUuid = mobileUuids.FirstOrDefault(x => x.MobileUuid == header.MobileUuid);

                    if (mobileUuid != null)
                    {
                        Console.WriteLine($"MobileUuid zaten mevcut: {header.MobileUuid}, Sıra: {mobileUuid.DocumentSortNo}");
                        // Success false here is not an error: it tells a retrying client that the
                        // document exists and which number it got.
                        return new CountingResponseModel { Success = false, DocumentNo = mobileUuid.DocumentSortNo };
                    }

                    Console.WriteLine($"Yeni MobileUuid: {header.MobileUuid}");

                    // Reads HttpContext directly, so this line needs a live request.
                    Console.WriteLine($"ByPass: {httpContextAccessor.HttpContext.Request.Headers.Any(x => x.Key == "SyncKey")}");
                    Console.WriteLine($"{DateTime.Now} - {header.Details?.Count}");
                    using DorlariaDbContext context = factory.CreateDbContext();
                    using AldaraDbContext appContext = appFactory.CreateDbContext();
                    {
                        // Only the Dorlaria context joins this transaction; the user read on
                        // appContext is outside it.
                        using var transaction = countResultDal.CreateTransaction(context: context);
                        try
                        {
                            // Rule checks throw, which reaches the catch below and rolls back
                            // before rethrowing.
                            CountingRules.DetailsShouldNotBeEmpty(header);

                            // Claims and screens are loaded with the user so the mapper has them
                            // when building UserModel.
                            User user = userDal.Get(
                                x => x.UserName == header.UserName,
                                x => x
                                .Include(u => u.UserOperationClaims)
                                .ThenInclude(u => u.OperationClaim)
                                .Include(u => u.UserScreens)
                                .ThenInclude(u => u.Screen),
                                true, appContext.Users);

                            UserRules.UserShouldExists(user);

                            UserModel userModel = mapper.Map<UserModel>(user);

                            // Runs inside the transaction, so stock and barcode rows it adds roll
                            // back with the counts on failure. It can also rewrite each detail's
                            // StockCode and Barcode, and those rewritten values are what the count
                            // rows store.
                            CreateUndefinedStocks(header, userModel, context);

                            // Numbering is per calendar day and depot: if the last order number
                            // for that date and depot is 41, every row of this submission gets 42.
                            int documentNo = countResultDal.GetLastOrderNo(header.Date.Date, header.DepotNo) + 1;

                            for (int i = 0; i < header.Details.Count; i++)
                            {
                                int sizePntr = 0, colorPntr = 0;

                                CountingDetailAddModel detail = header.Details[i];

                                // A pointer is kept only when the stock tracks sizes or colours; a
                                // barcode that is not found leaves both at 0.
                                var barcodePointers = barcodeDefinitionDal.Get(x => x.bar_kodu == detail.Barcode, x => new { SizePntr = (bool)x.Stock.sto_bedenli_takip ? x.bar_bedenpntr : 0, ColorPntr = (bool)x.Stock.sto_renkDetayli ? x.bar_renkpntr : 0 }, x => x.Include(u => u.Stock), true, context.BarcodeDefinitions);

                                if (barcodePointers != null)
                                {
                                    sizePntr = barcodePointers.SizePntr;
                                    colorPntr = barcodePointers.ColorPntr;
                                }

                                // Guards per detail GUID. On a hit the method returns before
                                // Commit, so the transaction is not committed and the UUID is not
                                // recorded.
                                bool exists = countResultDal.IsExists(x => x.sym_Guid == detail.DorlariaGuid, false, context.CountResults);

                                if (exists)
                                {
                                    CountResult_V16 existing = countResultDal.GetList(x => x.sym_Guid == detail.DorlariaGuid, null, null, true, context.CountResults).FirstOrDefault();
                                    if (existing != null)
                                    {
                                        return new CountingResponseModel
                                        {
                                            DorlariaGuid = existing.sym_Guid,
                                            DocumentNo = existing.sym_evrakno,
                                        };
                                    }
                                }

                                // Creation and last-update fields carry the same time and user;
                                // every row shares documentNo, and the row number comes from the
                                // client's Sira.
                                CountResult_V16 entity = new CountResult_V16()
                                {
                                    sym_Guid = detail.DorlariaGuid,
                                    sym_create_date = DateTime.Now,
                                    sym_create_user = user.DorlariaUserNo,
                                    sym_lastup_date = DateTime.Now,
                                    sym_lastup_user = user.DorlariaUserNo,
                                    sym_tarihi = header.Date.Date,
                                    sym_depono = header.DepotNo,
                                    sym_evrakno = documentNo,
                                    sym_satirno = detail.Sira,
                                    sym_Stokkodu = detail.StockCode.EmptyOrTrim(),
                                    sym_miktar1 = detail.Quantity,
                                    sym_birim_pntr = detail.UnitPntr,
                                    sym_barkod = detail.Barcode.EmptyOrTrim(),
                                    sym_renkno = colorPntr,
                                    sym_bedenno = sizePntr,
                                    sym_parti_kodu = detail.BatchCode.EmptyOrTrim(),
                                    sym_lot_no = detail.LotNo,
                                };
                                countResultDal.Add(entity, context);
                            }

                            // The response is created before commit; DetailRowCount is filled in
                            // only after the rows are committed.
                            CountingResponseModel response = new CountingResponseModel { DocumentNo = documentNo };

                            transaction.Commit();
                            // The UUID is recorded only after a successful commit, so a submission
                            // that failed can be sent again with the same UUID.
                            _mobileUuidService.AddMobileUuid(new MobileUuidInfo { MobileUuid = header.MobileUuid, DocumentSortNo = documentNo });

                            // Counts the rows stored under this date, depot and document number,
                            // which lets the client compare that total with the details it sent.
                            response.DetailRowCount = countResultDal.CountOfRecord(x => x.sym_tarihi == header.Date.Date && x.sym_depono == header.DepotNo && x.sym_evrakno == documentNo, false, context.CountResults);

                            response.Date = DateTime.Now;

                            return response;
                        }
                        catch
                        {
                            // Rollback undoes the count rows and any placeholder stock; rethrow
                            // keeps the original exception for the caller, and the outer finally
                            // still logs.
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
                finally { Console.WriteLine($"{DateTime.Now} - {header.Details?.Count}"); }
            }
        }
        /// <summary>
        /// Does nothing unless AppOptions:CreateUndefinedStock is set to true; a missing or false
        /// value returns at once. Otherwise, for each detail whose stock code is absent from Stocks
        /// and whose barcode is absent from the barcode definitions, it adds a placeholder stock
        /// and a barcode for it.
        /// </summary>
        private void CreateUndefinedStocks(CountingHeaderAddModel header, UserModel user, DorlariaDbContext context)
        {
            bool? createUndefinedStock = configuration.GetValue<bool?>("AppOptions:CreateUndefinedStock");
            if (!(createUndefinedStock.HasValue && createUndefinedStock.Value)) return;
            foreach (var detail in header.Details)
            {
                if (detail.StockCode == null)
                    continue;
                // The code is passed through FixTextLength(13) before the lookup, and this changed
                // value is what the count row later stores.
                detail.StockCode = detail.StockCode.FixTextLength(13);
                if (stockDal.IsExists(x => x.sto_kod == detail.StockCode, true, context.Stocks))
                {
                    continue;
                }
                detail.Barcode = detail.Barcode.IfNullEmptyString(detail.StockCode);
                detail.Barcode = detail.Barcode.FixTextLength(13);
                // An existing barcode skips the detail, so an unknown stock code then gets no
                // placeholder stock.
                var barcodeExists = barcodeDefinitionDal.IsExists(x => x.bar_kodu == detail.Barcode, true);
                if (barcodeExists)
                {
                    continue;
                }
                // This rule throws if the code exists, and the caller's catch then rolls back the
                // whole submission.
                stockRules.StockShouldNotExistsByCode(detail.StockCode);
                StockAddModel stock = new StockAddModel
                {
                    UserName = user.UserName,
                    Code = detail.StockCode,
                    Name = "TANIMSIZ ÜRÜN",
                    Unit1Name = "ADET",
                    Unit1Factor = 1,
                    WholesaleTaxPntr = 1,
                    RetailTaxPntr = 1,
                };
                Stock_V16 stockEntity = mapper.Map<Stock_V16>(stock);
                // The mapped entity gets a new GUID before insert.
                stockEntity.sto_Guid = Guid.NewGuid();
                stockDal.AddStockWithIdentityInsert(stockEntity, context);
                stockRules.BarcodeShouldBeUnique(detail.Barcode, null);
                BarcodeAddModel barcodeAddModel = new BarcodeAddModel
                {
                    StockCode = detail.StockCode,
                    Barcode = detail.Barcode,
                    BarcodeContent = 0,
                    BarcodeType = 0,
                    UnitPntr = 1,
                };
                BarcodeDefinition_V16 barcode = mapper.Map<BarcodeDefinition_V16>(barcodeAddModel);

                // The barcode points to the new stock code with unit pointer 1 and is added
                // through the same transactional context.
                barcodeDefinitionDal.Add(barcode, context);
            }
        }
    }
}
