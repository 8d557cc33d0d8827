/*
 * Serves sale price rows, price list definitions and stock/customer discount definitions, and
 * builds a combined price, stock and cost summary for one stock code. Each public method creates
 * its own DbContext from the factory and passes that context's set into the data-access call with
 * tracking disabled. The context is disposed when the method returns, and no state is shared
 * between calls beyond the injected dependencies. Single-record lookups are checked by PriceRules
 * before they are returned, and paged lookups are mapped to EnumerableModel.
 * GetSalePriceByStockCode relies on GetUnitPrice to fill unit 2–4 prices that have no row of their
 * own.
 */
using AutoMapper;
using Business.Abstract;
using Business.Rules;
using DataAccess.Dtos.Price;
using DataAccess.Dtos.Stock;
using DataAccess.Dorlaria.Abstract;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Entities.V16;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Models.Common;
using Models.Models.Price;
using QUASATEC.Core.Aspects.Autofac.Security;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;
using QUASATEC.Core.Security.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Business.Concrete
{
    /// <summary>
    /// The fields hold only injected dependencies and no per-request data, so repeated calls on one
    /// instance do not affect each other.
    /// </summary>
    public class PriceManager : IPriceService, IBusinessService
    {
        private readonly ISalePriceListDal _salePriceListDal;
        private readonly ISalePriceListDefinitionDal _salePriceListDefinitionDal;
        private readonly IStockCurrentDiscountDefinitionDal _discountDefinitionDal;
        /// <summary>
        /// Each method opens a short-lived context from this factory and hands its DbSet to the
        /// data-access object, so every query runs on that method's own context.
        /// </summary>
        private readonly IDbContextFactory<DorlariaDbContext> _factory;
        private readonly IMapper _mapper;
        private readonly IStockDal _stockDal;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly ICommonDal _commonDal;
        private readonly StockRules _stockRules;

        public PriceManager(ISalePriceListDal salePriceListDal, ISalePriceListDefinitionDal salePriceListDefinitionDal, IStockCurrentDiscountDefinitionDal discountDefinitionDal, IDbContextFactory<DorlariaDbContext> factory, IMapper mapper, IStockDal stockDal, IHttpContextAccessor httpContextAccessor, ICommonDal commonDal, StockRules stockRules)
        {
            _salePriceListDal = salePriceListDal;
            _salePriceListDefinitionDal = salePriceListDefinitionDal;
            _discountDefinitionDal = discountDefinitionDal;
            _factory = factory;
            _mapper = mapper;
            _stockDal = stockDal;
            _httpContextAccessor = httpContextAccessor;
            _commonDal = commonDal;
            _stockRules = stockRules;
        }

        [SecuredOperation("PriceList", "ByPass")]
        public SalePriceListModel GetSalePriceList(SalePriceRequestModel request)
        {
            using var context = _factory.CreateDbContext();
            // All five key parts must equal the request values for a row to match.
            var salePriceList = _salePriceListDal.GetAutoMapper<SalePriceListModel>(x => x.sfiyat_stokkod == request.StockCode && x.sfiyat_listesirano == request.ListNo && x.sfiyat_deposirano == request.DepotNo && x.sfiyat_birim_pntr == request.UnitPntr && x.sfiyat_odemeplan == request.PaymentPlan, _mapper.ConfigurationProvider, null, enableTracking: false, context.SalePriceLists);

            // The mapped result is checked by PriceRules before it reaches the caller.
            PriceRules.SalePriceListShouldExists(salePriceList);

            return salePriceList;
        }

        [SecuredOperation("PriceList")]
        public EnumerableModel<SalePriceListModel> GetSalePriceLists(PageRequest pageRequest)
        {
            using var context = _factory.CreateDbContext();
            // The page is ordered by stock code and has no filter, so it covers every price row.
            var salePriceLists = _salePriceListDal.GetPageListAutoMapper<SalePriceListModel>(_mapper.ConfigurationProvider, null, x => x.OrderBy(x => x.sfiyat_stokkod), null, pageRequest.Page, pageRequest.PageSize, 0, enableTracking: false, context.SalePriceLists);

            return _mapper.Map<EnumerableModel<SalePriceListModel>>(salePriceLists);
        }

        [SecuredOperation("PriceList", "ByPass")]
        public EnumerableModel<SalePriceListModel> GetSalePriceListsByLastUpdate(PageRequest pageRequest, DateTime lastUpdate,int? depotNo)
        {
            using var context = _factory.CreateDbContext();
            // The comparison is strictly greater, so rows stamped exactly at lastUpdate are
            // skipped. A null depotNo returns every depot. For example, depotNo 5 returns rows for
            // depot 5 and depot 0 but skips depot 3.
            var salePriceLists = _salePriceListDal.GetPageListAutoMapper<SalePriceListModel>(_mapper.ConfigurationProvider, x => x.sfiyat_lastup_date > lastUpdate && (depotNo == null || x.sfiyat_deposirano == depotNo || x.sfiyat_deposirano == 0), x => x.OrderBy(x => x.sfiyat_stokkod), null, pageRequest.Page, pageRequest.PageSize, 0, enableTracking: false, context.SalePriceLists);

            return _mapper.Map<EnumerableModel<SalePriceListModel>>(salePriceLists);
        }

        public SalePriceStockModel GetSalePriceByStockCode(SalePriceStockRequestModel request)
        {
            // A list number of 0 or less falls back to list 1. The request object itself is
            // changed, so the caller sees the new value.
            request.ListNo = request.ListNo <= 0 ? 1 : request.ListNo;

            using DorlariaDbContext context = _factory.CreateDbContext();
            // The stock is looked up and checked first, because every later step reads fields from
            // it.
            Stock_V16? stock = _stockDal.Get(x => x.sto_kod == request.StockCode, null, enableTracking: false, context.Stocks);
            StockRules.StockShouldExists(stock);

            // This fetches rows for the requested depot and for depot 0. Descending depot order
            // puts a depot-specific row, such as depot 5, ahead of the depot 0 row, so later
            // FirstOrDefault calls prefer it. The definition is included so the tax flag can be
            // read.
            var prices =  _salePriceListDal.GetList(x => x.sfiyat_stokkod == request.StockCode && x.sfiyat_listesirano == request.ListNo && (x.sfiyat_deposirano == request.DepotNo || x.sfiyat_deposirano == 0), c => c.OrderByDescending(o => o.sfiyat_deposirano), i => i.Include(x => x.SalePriceListDefinition), enableTracking: false, context.SalePriceLists).ToList();

            // The null-forgiving operator assumes a live HTTP request. Outside one, this line
            // throws a NullReferenceException.
            var claims = _httpContextAccessor.HttpContext!.User.ClaimRoles();

            // The tax-included flag comes from the list definition of the first price row. It is
            // false when no price rows exist.
            var taxIncluded = prices.FirstOrDefault()?.SalePriceListDefinition.sfl_kdvdahil ?? false;

            var quantityInDepots = 0.0;
            // The total across all depots is filled only for callers with this role or Admin, and
            // only unit-1 rows are summed. Otherwise it stays 0.
            if (claims.Contains("QuantityInDepots") || claims.Contains("Admin"))
                quantityInDepots = _stockDal.QuantityInDepots(stock.sto_kod).Where(x => x.UnitPntr == 1).Sum(x => x.Quantity);
            
            var quantityInSelfDepot = 0.0;
            // With the claim present, a null DepotNo makes Value throw an
            // InvalidOperationException. Only unit-1 quantities count.
            if (claims.Contains("QuantityInSelfDepot") || claims.Contains("Admin"))
                quantityInSelfDepot = _stockDal.QuantityInSelfDepot(stock.sto_kod, request.DepotNo!.Value).ToList().Where(x => x.UnitPntr == 1).Sum(x => x.Quantity);

            var lastEntryCost = 0.0;
            // The cost is taken as of the current moment, using the same tax flag as the price
            // list.
            if (claims.Contains("CostList") || claims.Contains("Admin"))
                lastEntryCost = _salePriceListDal.GetLastEntryCost(new LastEntryCostDto { StockCode = stock.sto_kod, Date = DateTime.Now, TaxIncluded = taxIncluded });

            // The unit-1 price is 0 when no unit-1 row exists, so derived unit prices also become
            // 0 in that case.
            double? price= prices.FirstOrDefault(x => x.sfiyat_birim_pntr == 1)?.sfiyat_fiyati ?? 0;


            double unit1Price = price.GetValueOrDefault();



            string supplierName = "";
            // The supplier name stays empty unless the stock has a non-empty sales account code
            // and a matching account is found.
            if (stock.sto_sat_cari_kod != "")
            {
                // Cari hesabı bul
                var cariHesap = context.CurrentAccounts.FirstOrDefault(x => x.cari_kod == stock.sto_sat_cari_kod);

                // Eğer cari hesap bulunduysa, unvanı al
                if (cariHesap != null)
                {
                    supplierName = cariHesap.cari_unvan1;
                }

            }

            // If the all-depot total is 0, QuantityInDepots shows the own-depot quantity instead.
            // For example, a caller holding only QuantityInSelfDepot with 40 on hand sees 40 in
            // both fields. Each Value on a null factor or tax code throws.
            return new SalePriceStockModel
            {
                StockCode = stock.sto_kod,
                StockName = stock.sto_isim,
                Unit1 = stock.sto_birim1_ad,
                Unit1Price = unit1Price,
                Unit2 = stock.sto_birim2_ad,
                Unit2Price = GetUnitPrice(prices, 2, unit1Price, stock.sto_birim2_katsayi!.Value),
                Unit3 = stock.sto_birim3_ad,
                Unit3Price = GetUnitPrice(prices, 3, unit1Price, stock.sto_birim3_katsayi!.Value),
                Unit4 = stock.sto_birim4_ad,
                Unit4Price = GetUnitPrice(prices, 4, unit1Price, stock.sto_birim4_katsayi!.Value),
                QuantityInSelfDepot = quantityInSelfDepot,
                QuantityInDepots = quantityInDepots == 0 ? quantityInSelfDepot : quantityInDepots,
                LastEntryCost = lastEntryCost,
                WholesaleTax = _commonDal.GetTaxRatio(stock.sto_toptan_vergi!.Value),
                RetailTax = _commonDal.GetTaxRatio(stock.sto_perakende_vergi!.Value),
                TaxIncluded = taxIncluded,
                SectionCode = stock.sto_reyon_kodu,
                PurchaseConditionPrice = _commonDal.GetPurchaseConditionPrice(stock.sto_kod),
                AnaSaglayiciKodu = stock.sto_sat_cari_kod,
                AnaSaglayiciIsmi = supplierName
            };
        }


        /// <summary>
        /// An explicit row for the unit wins. Otherwise the unit-1 price is scaled by the factor: a
        /// negative factor multiplies by its absolute value and a positive factor divides. With a
        /// unit-1 price of 10, factor -12 gives 120, factor 4 gives 2.5 and factor 0 gives 0.
        /// Because the input is ordered by depot descending, a depot-specific row is found first.
        /// </summary>
        private static double GetUnitPrice(IEnumerable<SalePriceList_V16> prices, int unitPntr, double unit1Price, double unitFactor)
        {
            var price = prices.FirstOrDefault(x => x.sfiyat_birim_pntr == unitPntr);
            if (price is not null) return (double)price.sfiyat_fiyati!;
            else if (unitFactor < 0) return unit1Price * Math.Abs(unitFactor);
            else if (unitFactor > 0) return unit1Price * (1 / unitFactor);
            else return 0;
        }

        [SecuredOperation("PriceList", "ByPass")]
        public SalePriceListDefinitionModel GetSalePriceListDefinitionByListNo(int listNo)
        {
            using var context = _factory.CreateDbContext();
            // The definition is matched on its list number alone.
            var salePriceListDefinition = _salePriceListDefinitionDal.GetAutoMapper<SalePriceListDefinitionModel>(x => x.sfl_sirano == listNo, _mapper.ConfigurationProvider, null, enableTracking: false, context.SalePriceListDefinitions);

            PriceRules.SalePriceListDefinitionShouldExists(salePriceListDefinition);

            return salePriceListDefinition;
        }

        [SecuredOperation("PriceList")]
        public EnumerableModel<SalePriceListDefinitionModel> GetSalePriceListDefinitions(PageRequest pageRequest)
        {
            using var context = _factory.CreateDbContext();
            // Definitions are paged in list-number order.
            var salePriceListDefinitions = _salePriceListDefinitionDal.GetPageListAutoMapper<SalePriceListDefinitionModel>(_mapper.ConfigurationProvider, null, x => x.OrderBy(x => x.sfl_sirano), null, pageRequest.Page, pageRequest.PageSize, 0, enableTracking: false, context.SalePriceListDefinitions);

            return _mapper.Map<EnumerableModel<SalePriceListDefinitionModel>>(salePriceListDefinitions);
        }

        [SecuredOperation("PriceList", "ByPass")]
        public EnumerableModel<SalePriceListDefinitionModel> GetSalePriceListDefinitionsByLastUpdate(PageRequest pageRequest, DateTime lastUpdate)
        {
            using var context = _factory.CreateDbContext();
            // Only definitions changed strictly after lastUpdate are returned, in list-number
            // order.
            var salePriceListDefinitions = _salePriceListDefinitionDal.GetPageListAutoMapper<SalePriceListDefinitionModel>(_mapper.ConfigurationProvider, x => x.sfl_lastup_date > lastUpdate, x => x.OrderBy(x => x.sfl_sirano), null, pageRequest.Page, pageRequest.PageSize, 0, enableTracking: false, context.SalePriceListDefinitions);

            return _mapper.Map<EnumerableModel<SalePriceListDefinitionModel>>(salePriceListDefinitions);
        }

        [SecuredOperation("CostList", "ByPass")]
        public double GetLastEntryCost(LastEntryCostRequestModel request)
        {
            // The stock code is checked before the request is mapped into the cost query.
            _stockRules.StockShouldExistsByCode(request.StockCode);

            LastEntryCostDto lastEntryCostDto = _mapper.Map<LastEntryCostDto>(request);
            using var context = _factory.CreateDbContext();
            return _salePriceListDal.GetLastEntryCost(lastEntryCostDto, context);
        }

        [SecuredOperation("CostList", "ByPass")]
        public double GetLastEntryCostWithTracking(LastEntryCostRequestModel request)
        {
            // This variant differs only in the stock check it calls; the cost query itself is the
            // same.
            _stockRules.StockShouldExistsByCodeWithTracking(request.StockCode);

            LastEntryCostDto lastEntryCostDto = _mapper.Map<LastEntryCostDto>(request);
            using var context = _factory.CreateDbContext();
            return _salePriceListDal.GetLastEntryCost(lastEntryCostDto, context);
        }

        [SecuredOperation("PriceList", "ByPass")]
        public DiscountDefinitionModel GetDiscountDefinition(DiscountDefinitionRequestModel request)
        {
            using var context = _factory.CreateDbContext();
            // A definition matches only when the stock discount code, the account discount code
            // and the payment plan all equal the request values.
            var discountDefinition = _discountDefinitionDal.GetAutoMapper<DiscountDefinitionModel>(x => x.isk_stok_kod == request.StockDiscountCode && x.isk_cari_kod == request.CurrentAccountDiscountCode && x.isk_uygulama_odeme_plani == request.PaymentPlan, _mapper.ConfigurationProvider, null, enableTracking: false, context.StockCurrentDiscountDefinitions);

            PriceRules.DiscountDefinitionShouldExists(discountDefinition);

            return discountDefinition;
        }

        [SecuredOperation("PriceList")]
        public EnumerableModel<DiscountDefinitionModel> GetDiscountDefinitions(PageRequest pageRequest)
        {
            using var context = _factory.CreateDbContext();
            // No filter and no ordering are passed, so the page order is left to the data-access
            // layer and the database.
            var discountDefinitions = _discountDefinitionDal.GetPageListAutoMapper<DiscountDefinitionModel>(_mapper.ConfigurationProvider, null, null, null, pageRequest.Page, pageRequest.PageSize, 0, enableTracking: false, context.StockCurrentDiscountDefinitions);

            return _mapper.Map<EnumerableModel<DiscountDefinitionModel>>(discountDefinitions);
        }

        [SecuredOperation("PriceList", "ByPass")]
        public EnumerableModel<DiscountDefinitionModel> GetDiscountDefinitionsByLastUpdate(PageRequest pageRequest, DateTime lastUpdate)
        {
            using var context = _factory.CreateDbContext();
            // Only discount definitions changed strictly after lastUpdate are returned, with no
            // explicit ordering.
            var discountDefinitions = _discountDefinitionDal.GetPageListAutoMapper<DiscountDefinitionModel>(_mapper.ConfigurationProvider, x => x.isk_lastup_date > lastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, enableTracking: false, context.StockCurrentDiscountDefinitions);

            return _mapper.Map<EnumerableModel<DiscountDefinitionModel>>(discountDefinitions);
        }
    }
}
