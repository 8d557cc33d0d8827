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
        private IDbContextFactory<DorlariaDbContext> MdocContext;
        private IDbContextFactory<AldaraDbContext> AdocContext;
        private IUserDal userDal;
        private IStockDal stockDal;
        private ICountResultDal countResultDal;
        private IBarcodeDefinitionDal barcodeDefinitionDal;
        private IConfiguration configuration;
        private IHttpContextAccessor httpContext;
        private StockRules stockRules;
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
            IHttpContextAccessor httpContext,
            IMobileUuidService mobileUuidService,
            StockRules stockRules,
            IMapper mapper)
        {
            this.MdocContext = factory;
            this.AdocContext = appFactory;
            this.userDal = userDal;
            this.stockDal = stockDal;
            this.countResultDal = countResultDal;
            this.barcodeDefinitionDal = barcodeDefinitionDal;
            this.configuration = configuration;
            this.httpContext = httpContext;
            this.stockRules = stockRules;
            this.mapper = mapper;
            _mobileUuidService = mobileUuidService;
        }
        [SecuredOperation("ByPass")]
        [SerilogAspect(typeof(FileLogger))]
        public CountingResponseModel AddCountResult(CountingHeaderAddModel header)
        {
            lock (DorlariaStatic.LockObject)
            {
                try
                {
                    var mobileUuids = _mobileUuidService.LoadMobileUuids();

                    var mobileUuid = mobileUuids.FirstOrDefault(x => x.MobileUuid == header.MobileUuid);

                    if (mobileUuid != null)
                    {
                        Console.WriteLine($"MobileUuid zaten mevcut: {header.MobileUuid}, Sıra: {mobileUuid.DocumentSortNo}");
                        return new CountingResponseModel { Success = false, DocumentNo = mobileUuid.DocumentSortNo };
                    }

                    Console.WriteLine($"Yeni MobileUuid: {header.MobileUuid}");

                    Console.WriteLine($"ByPass: {httpContext.HttpContext.Request.Headers.Any(x => x.Key == "SyncKey")}");
                    Console.WriteLine($"{DateTime.Now} - {header.Details?.Count}");
                    using DorlariaDbContext context = MdocContext.CreateDbContext();
                    using AldaraDbContext appContext = AdocContext.CreateDbContext();
                    {
                        using var transaction = countResultDal.CreateTransaction(context: context);
                        try
                        {
                            CountingRules.DetailsShouldBe(header);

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

                            CreateUndefinedStocks(header, userModel, context);

                            int documentNo = countResultDal.GetLastOrderNo(header.Date.Date, header.DepotNo) + 1;

                            for (int i = 0; i < header.Details.Count; i++)
                            {
                                int sizePntr = 0, colorPntr = 0;

                                CountingDetailAddModel detail = header.Details[i];

                                var barcodeDfn = barcodeDefinitionDal.Get(x => x.bar_kodu == detail.Barcode, x => new { SizePntr = (bool)x.Stock.sto_bedenli_takip ? x.bar_bedenpntr : 0, ColorPntr = (bool)x.Stock.sto_renkDetayli ? x.bar_renkpntr : 0 }, x => x.Include(u => u.Stock), true, context.BarcodeDefinitions);

                                if (barcodeDfn != null)
                                {
                                    sizePntr = barcodeDfn.SizePntr;
                                    colorPntr = barcodeDfn.ColorPntr;
                                }

                                bool any = countResultDal.IsExists(x => x.sym_Guid == detail.DorlariaGuid, false, context.CountResults);

                                if (any)
                                {
                                    CountResult_V16 x = countResultDal.GetList(x => x.sym_Guid == detail.DorlariaGuid, null, null, true, context.CountResults).FirstOrDefault();
                                    if (x != null)
                                    {
                                        CountingResponseModel result = new CountingResponseModel
                                        {
                                            DorlariaGuid = x.sym_Guid,
                                            DocumentNo = x.sym_evrakno,
                                        };

                                        return result;
                                    }
                                }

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
                                    sym_birim_pntr = detail.UnitPtr,
                                    sym_barkod = detail.Barcode.EmptyOrTrim(),
                                    sym_renkno = colorPntr,
                                    sym_bedenno = sizePntr,
                                    sym_parti_kodu = detail.BatchCode.EmptyOrTrim(),
                                    sym_lot_no = detail.LotNo,
                                };
                                countResultDal.Add(entity, context);
                            }

                            CountingResponseModel st = new CountingResponseModel { DocumentNo = documentNo };

                            transaction.Commit();
                            _mobileUuidService.AddMobileUuid(new MobileUuidInfo { MobileUuid = header.MobileUuid, DocumentSortNo = documentNo });

                            st.DetailRowCount = countResultDal.CountOfRecord(x => x.sym_tarihi == header.Date.Date && x.sym_depono == header.DepotNo && x.sym_evrakno == documentNo, false, context.CountResults);

                            st.Date = DateTime.Now;

                            return st;
                        }
                        catch
                        {
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
                finally { Console.WriteLine($"{DateTime.Now} - {header.Details?.Count}"); }
            }
        }
        private void CreateUndefinedStocks(CountingHeaderAddModel header, UserModel user, DorlariaDbContext context)
        {
            bool? createUndefinedStock = configuration.GetValue<bool?>("AppOptions:CreateUndefinedStock");
            if (!(createUndefinedStock.HasValue && createUndefinedStock.Value)) return;
            foreach (var detail in header.Details)
            {
                if (detail.StockCode == null)
                    continue;
                detail.StockCode = detail.StockCode.FixTextLength(13);
                if (stockDal.IsExists(x => x.sto_kod == detail.StockCode, true, context.Stocks))
                {
                    continue;
                }
                detail.Barcode = detail.Barcode.IfNullEmptyString(detail.StockCode);
                detail.Barcode = detail.Barcode.FixTextLength(13);
                var barodefn = barcodeDefinitionDal.IsExists(x => x.bar_kodu == detail.Barcode, true);
                if (barodefn)
                {
                    continue;
                }
                stockRules.StockShouldNotExistsByCode(detail.StockCode);
                StockAddModel stock = new StockAddModel
                {
                    UserName = user.UserName,
                    Code = detail.StockCode,
                    Name = $"TANIMSIZ ÜRÜN",
                    Unit1Name = "ADET",
                    Unit1Factor = 1,
                    WholesaleTaxPntr = 1,
                    RetailTaxPntr = 1,
                };
                Stock_V16 stock1 = mapper.Map<Stock_V16>(stock);
                stock1.sto_Guid = Guid.NewGuid();
                stockDal.AddStokWithIdentityInsert(stock1, context);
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

                barcodeDefinitionDal.Add(barcode, context);
            }
        }
    }
}
