/*
 * Serves stock and barcode data from the stock database: single lookups by code, paged listings in
 * full or filtered by last-update time, per-depot quantity queries, existence checks and inserts.
 * Reads hand the mapper's configuration and a context's entity set to the data-access layer, so
 * rows are projected straight into models. Paged results are then mapped to EnumerableModel. Only
 * the own-depot quantity query also opens the user database, to find the caller's depot. Both
 * insert methods run their StockRules checks and the mapping before any context is created.
 */
using AutoMapper;
using AutoMapper.Execution;
using Business.Abstract;
using Business.Rules;
using Business.Validators.Stock;
using DataAccess;
using DataAccess.Aldara.Abstract;
using DataAccess.Aldara.EF;
using DataAccess.Dtos.Stock;
using DataAccess.Dorlaria.Abstract;
using DataAccess.Dorlaria.EF;
using Domain.Aldara.Entities;
using Domain.Dorlaria.Entities.V16;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Models.Common;
using Models.Models.Stock;
using QUASATEC.Core.Aspects.Autofac.Logging;
using QUASATEC.Core.Aspects.Autofac.Security;
using QUASATEC.Core.Aspects.Autofac.Transaction;
using QUASATEC.Core.Aspects.Autofac.Validation;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Logging;
using QUASATEC.Core.Logging.Serilog.Logger;
using QUASATEC.Core.Paging;
using System.Linq.Expressions;
using System.Security.Claims;

namespace Business.Concrete
{
    /// <summary>
    /// Stock and barcode service reading stock data through DorlariaDbContext and the signed-in user
    /// through AldaraDbContext; each method creates and disposes its own context from the
    /// factories.
    /// </summary>
    public sealed class StockManager : IStockService, IBusinessService
    {

        private readonly IStockDal _stockDal;
        private readonly IMapper _mapper;
        private readonly IBarcodeDefinitionDal _barcodeDefinitionDal;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IUserDal _userDal;
        private readonly IDbContextFactory<DorlariaDbContext> _factory;
        /// <summary>
        /// Used only by GetQuantityInSelfDepot, to read the calling user's record.
        /// </summary>
        private readonly IDbContextFactory<AldaraDbContext> _appFactory;
        /// <summary>
        /// Instance rules used by the insert methods; the read paths call static StockRules members
        /// instead.
        /// </summary>
        private readonly StockRules _stockRules;

        public StockManager(IStockDal stockDal, IMapper mapper, IBarcodeDefinitionDal barcodeDefinitionDal, IHttpContextAccessor httpContextAccessor, IUserDal userDal, IDbContextFactory<DorlariaDbContext> factory, IDbContextFactory<AldaraDbContext> appFactory, StockRules stockRules)
        {
            _stockDal = stockDal;
            _mapper = mapper;
            _barcodeDefinitionDal = barcodeDefinitionDal;
            _httpContextAccessor = httpContextAccessor;
            _userDal = userDal;
            _factory = factory;
            _appFactory = appFactory;
            _stockRules = stockRules;
        }

        /// <summary>
        /// With throwError set to false, StockRules.StockShouldExists is skipped and the caller
        /// gets whatever the data layer returns for no match, so it must handle absence itself.
        /// </summary>
        [SecuredOperation("StockList", "ByPass")]
        public StockModel GetStockByCode(string code, bool throwError = true)
        {
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                // The context's Stocks set is passed in as the query source, so the lookup runs on
                // this method's context and ends with it.
                var data = _stockDal.GetAutoMapper<StockModel>(x => x.sto_kod == code, _mapper.ConfigurationProvider, null, false, context.Stocks);

                if (throwError) StockRules.StockShouldExists(data);
                return data;
            }
        }

        [SecuredOperation("StockList", "ByPass")]
        public StockWithDetailModel GetStockWithDetailByCode(string code)
        {
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                var data = _stockDal.GetAutoMapper<StockWithDetailModel>(x => x.sto_kod == code, _mapper.ConfigurationProvider, null, false, context.Stocks);
                // Unlike GetStockByCode, the existence rule always runs here and cannot be
                // switched off by the caller.
                StockRules.StockShouldExists(data);
                return data;
            }
        }

        [SecuredOperation("StockList")]
        public async Task<EnumerableModel<StockModel>> GetStocks(QUASATEC.Core.Paging.PageRequest pageRequest)
        {
            // A try/finally is used instead of a using statement; the context is disposed only
            // after the awaited page query has finished, so the query never runs on a disposed
            // context.
            DorlariaDbContext context = _factory.CreateDbContext();
            try
            {
                IPaginate<StockModel> stocks = await _stockDal.GetPageListAsyncAutoMapper<StockModel>(
                         configurationProvider: _mapper.ConfigurationProvider,
                         orderBy: x => x.OrderBy(x => x.sto_kod),
                         page: pageRequest.Page,
                         size: pageRequest.PageSize,
                         query: context.Stocks
                );

                // The items are already StockModel here; this mapping only turns the data layer's
                // page object into the EnumerableModel returned to callers.
                return _mapper.Map<EnumerableModel<StockModel>>(stocks);
            }
            finally
            {
                context.Dispose();
            }
        }

        [SecuredOperation("StockList")]
        public async Task<EnumerableModel<StockWithDetailModel>> GetStocksWithDetail(QUASATEC.Core.Paging.PageRequest pageRequest)
        {
            DorlariaDbContext context = _factory.CreateDbContext();
            try
            {
                IPaginate<StockWithDetailModel> stocks = await _stockDal.GetPageListAsyncAutoMapper<StockWithDetailModel>(
                         configurationProvider: _mapper.ConfigurationProvider,
                         orderBy: x => x.OrderBy(x => x.sto_kod),
                         page: pageRequest.Page,
                         size: pageRequest.PageSize,
                         query: context.Stocks
                );

                return _mapper.Map<EnumerableModel<StockWithDetailModel>>(stocks);
            }
            finally
            {
                context.Dispose();
            }
        }

        [SecuredOperation("StockList", "ByPass")]
        public EnumerableModel<StockModel> GetStocksByLastUpdate(QUASATEC.Core.Paging.PageRequest pageRequest, DateTime lastUpdate, int? depotNo)
        {
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {

                // Synchronous, unlike GetStocks. The filter is strict: a row stamped exactly at
                // lastUpdate is not returned, one stamped a second later is. Ordering by sto_kod
                // keeps the row order fixed across pages.
                var stocks = _stockDal.GetPageListAutoMapper<StockModel>(
                        configurationProvider: _mapper.ConfigurationProvider,
                        predicate: x => x.sto_lastup_date > lastUpdate,
                        orderBy: x => x.OrderBy(x => x.sto_kod),
                        page: pageRequest.Page,
                        size: pageRequest.PageSize,
                        query: context.Stocks
               );

                return _mapper.Map<EnumerableModel<StockModel>>(stocks);
            }
        }

        [SecuredOperation("StockList", "ByPass")]
        public EnumerableModel<StockWithDetailModel> GetStocksWithDetailByLastUpdate(QUASATEC.Core.Paging.PageRequest pageRequest, DateTime lastUpdate)
        {
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                // Same strict filter and sto_kod ordering as GetStocksByLastUpdate, projected to
                // the detailed model.
                var stocks = _stockDal.GetPageListAutoMapper<StockWithDetailModel>(
                        configurationProvider: _mapper.ConfigurationProvider,
                        predicate: x => x.sto_lastup_date > lastUpdate,
                        orderBy: x => x.OrderBy(x => x.sto_kod),
                        page: pageRequest.Page,
                        size: pageRequest.PageSize,
                        query: context.Stocks
               );

                return _mapper.Map<EnumerableModel<StockWithDetailModel>>(stocks);
            }
        }

        [SecuredOperation("QuantityInSelfDepot")]
        public QuantityInDepotsModel? GetQuantityInSelfDepot(string stockCode)
        {
            // Two contexts are needed because the user record and the stock quantities come from
            // different databases; the nested usings dispose them in reverse order.
            using (DorlariaDbContext dorlariaDbContext = _factory.CreateDbContext())
            using (AldaraDbContext aldaraDbContext = _appFactory.CreateDbContext())
            {
                // With no NameIdentifier claim the value falls back to 0, so the lookup searches
                // for user Id 0; a claim value that is not an integer makes int.Parse throw a
                // FormatException.
                int userId = int.Parse(_httpContextAccessor.HttpContext.User.Claims.FirstOrDefault(x => x.Type == ClaimTypes.NameIdentifier)?.Value ?? "0");
                User? user = _userDal.Get(x => x.Id == userId, null, false, aldaraDbContext.Users);
                UserRules.UserShouldExistsAndActive(user);

                // The user is known to be non-null here because UserShouldExistsAndActive ran
                // first; the quantity is read only for the user's own DorlariaDepotNo.
                var result = _stockDal.QuantityInSelfDepot(stockCode, user!.DorlariaDepotNo, dorlariaDbContext).FirstOrDefault();
                // FirstOrDefault yields null when no row matches the stock and depot, which the
                // nullable return type carries to the caller; otherwise only the first row is
                // mapped.
                return _mapper.Map<QuantityInDepotsModel>(result);
            }
        }

        [SecuredOperation("QuantityInDepots")]
        public List<QuantityInDepotsModel> GetQuantityInDepots(string stockCode)
        {
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                // ToList runs the query while the context is still open, so the mapping below
                // works on in-memory rows rather than on a query bound to a context about to be
                // disposed.
                var result = _stockDal.QuantityInDepots(stockCode, context).ToList();
                return _mapper.Map<List<QuantityInDepotsModel>>(result);
            }
        }

        [SecuredOperation("StockList")]
        public List<QuantityInDepotsModel> GetQuantityInDepotsWithUnits(string stockCode)
        {
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                // Same shape as GetQuantityInDepots but reads through the DAL's units query; rows
                // map to the same QuantityInDepotsModel list.
                var result = _stockDal.QuantityInDepotsWithUnits(stockCode, context).ToList();
                return _mapper.Map<List<QuantityInDepotsModel>>(result);
            }
        }

        [SecuredOperation("ByPass")]
        [ValidationAspect(typeof(StockAddValidator))]
        [SerilogAspect(typeof(FileLogger))]
        public string AddStock(StockAddModel stock)
        {
            // Runs before mapping and before this method creates a context, so a duplicate code is
            // rejected without opening the stock context here.
            _stockRules.StockShouldNotExistsByCode(stock.Code);

            var stockEntity = _mapper.Map<Stock_V16>(stock);
            // Assigned after mapping, so it overwrites any value the mapping set and every added
            // stock gets a fresh identifier.
            stockEntity.sto_Guid = Guid.NewGuid();

            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                // The insert is handed to the DAL together with this method's context, which is
                // disposed once the call returns.
                _stockDal.AddStockWithIdentityInsert(stockEntity, context);
                // Returns a fixed confirmation message, not the new record's code or Guid.
                return "Stok elklendi.";
            }
        }

        /// <summary>
        /// Has no SecuredOperation attribute; it reports whether any stock row has exactly this
        /// code.
        /// </summary>
        public bool IsExistsStockByCode(string code)
        {
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                return _stockDal.IsExists(x => x.sto_kod == code, true, context.Stocks);
            }
        }

        [SecuredOperation("StockList", "ByPass")]
        public BarcodeModel GetBarcodeByCode(string code, bool throwError = true)
        {
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                // Matches bar_kodu exactly on this context's BarcodeDefinitions set; throwError
                // controls StockRules.BarcodeShouldExists as in GetStockByCode.
                var data = _barcodeDefinitionDal.GetAutoMapper<BarcodeModel>(x => x.bar_kodu == code, _mapper.ConfigurationProvider, null, false, context.BarcodeDefinitions);

                if (throwError) StockRules.BarcodeShouldExists(data);
                return data;
            }
        }

        [SecuredOperation("StockList")]
        public EnumerableModel<BarcodeModel> GetBarcodes(QUASATEC.Core.Paging.PageRequest pageRequest)
        {
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                // Ordering by bar_kodu fixes the row order so consecutive pages line up.
                var barcodes = _barcodeDefinitionDal.GetPageListAutoMapper<BarcodeModel>(
                        configurationProvider: _mapper.ConfigurationProvider,
                        orderBy: x => x.OrderBy(x => x.bar_kodu),
                        page: pageRequest.Page,
                        size: pageRequest.PageSize,
                        query: context.BarcodeDefinitions
                );

                return _mapper.Map<EnumerableModel<BarcodeModel>>(barcodes);
            }
        }

        [SecuredOperation("StockList", "ByPass")]
        public EnumerableModel<BarcodeModel> GetBarcodesByLastUpdate(QUASATEC.Core.Paging.PageRequest pageRequest, DateTime lastUpdate)
        {
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                // Strictly newer than lastUpdate. Ordering by bar_kodu keeps page boundaries
                // stable between requests, as in the stock listings.
                var barcodes = _barcodeDefinitionDal.GetPageListAutoMapper<BarcodeModel>(
                        configurationProvider: _mapper.ConfigurationProvider,
                        predicate: x => x.bar_lastup_date > lastUpdate,
                        orderBy: x => x.OrderBy(x => x.bar_kodu),
                        page: pageRequest.Page,
                        size: pageRequest.PageSize,
                        query: context.BarcodeDefinitions
                );

                return _mapper.Map<EnumerableModel<BarcodeModel>>(barcodes);
            }
        }

        [SecuredOperation("BarcodeAdd", "ByPass")]
        [ValidationAspect(typeof(BarcodeAddValidator))]
        [SerilogAspect(typeof(FileLogger))]
        public string AddBarcode(BarcodeAddModel barcode)
        {
            // The referenced stock must exist first, then the barcode value must be unused; only
            // after both checks is the entity mapped and a context opened.
            _stockRules.StockShouldExistsByCode(barcode.StockCode);
            _stockRules.BarcodeShouldBeUnique(barcode.Barcode, null);

            var barcodeEntity = _mapper.Map<BarcodeDefinition_V16>(barcode);

            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                // Add receives this method's context, so the write goes through it before
                // disposal.
                _barcodeDefinitionDal.Add(barcodeEntity, context);
                return "Barkod eklendi.";
            }
        }

        /// <summary>
        /// Counterpart of IsExistsStockByCode for barcodes, matching bar_kodu exactly; it also has
        /// no SecuredOperation attribute.
        /// </summary>
        public bool IsExistsBarcodeByCode(string code)
        {
            using (DorlariaDbContext context = _factory.CreateDbContext())
            {
                return _barcodeDefinitionDal.IsExists(x => x.bar_kodu == code, true, context.BarcodeDefinitions);
            }
        }
    }
}
