/*
 * Answers order queries and closes orders for a given order type, kind, depot and customer. Each
 * public method opens its own context from the factory and filters order rows that are not closed,
 * are marked callable and still have undelivered quantity. It then returns one page mapped to
 * EnumerableModel. The header query groups rows into documents and computes totals inside the
 * query. The detail queries hand a predicate and the context's Orders set to the data-access
 * layer. Closing loads one row by id, checks the order rules, sets the closed flag and saves it.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using AutoMapper;
using Business.Abstract;
using Business.Rules;
using DataAccess.Dorlaria.Abstract;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using Models.Common;
using Models.Models.Order;
using QUASATEC.Core.Aspects.Autofac.Security;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;

namespace Business.Concrete
{
    public class OrderManager : IOrderService, IBusinessService
    {
        private readonly IOrderDal _orderDal;
        private readonly IMapper _mapper;
        /// <summary>
        /// Each call creates its own context from this factory and disposes it when the method
        /// returns, so no context is shared between calls.
        /// </summary>
        private readonly IDbContextFactory<DorlariaDbContext> _factory;

        public OrderManager(IOrderDal orderDal, IMapper mapper, IDbContextFactory<DorlariaDbContext> factory)
        {
            _orderDal = orderDal;
            _mapper = mapper;
            _factory = factory;
        }

        /// <summary>
        /// Requires the OrderList operation claim, as do the other two query methods.
        /// </summary>
        [SecuredOperation(new[] { "OrderList" })]
        public EnumerableModel<OrderGroupModel> GetOrderHeadersByCurrentCode(OrderGroupRequestModel request)
        {
            using var db = _factory.CreateDbContext();

            // Type and Kind are turned into text and parsed as enum names or numbers; text that is
            // neither makes Enum.Parse throw. The quantity condition drops fully delivered rows: a
            // row of 10 with 10 delivered is excluded, while one with 4 delivered stays.
            IQueryable<Order_V16> orders = db.Orders
                .AsNoTracking()
                .Where(x => x.sip_tip == Enum.Parse<SiparisTipi>($"{request.Type}") && // Sipariş Tipi
                            x.sip_cins == Enum.Parse<SiparisCinsi>($"{request.Kind}") && // Sipariş Cinsi
                            x.sip_depono == request.DepotNo && // Sipariş Depo No
                            x.sip_kapat_fl == false && // Sipariş Kapalı Durumu
                            x.sip_miktar > x.sip_teslim_miktar && // Sipariş Miktar Büyüktür Sipariş Teslim Miktar
                            x.sip_cagrilabilir_fl == true && // Sipariş Olunsun Mu
                            x.sip_musteri_kod == request.CurrentCode); // Sipariş Müşteri Kodu

            //Group by yapıp tekil siparişleri çekiyoruz.
            var result = orders.GroupBy(x => new
            {
                x.sip_tip,
                x.sip_cins,
                x.sip_evrakno_seri,
                x.sip_evrakno_sira,
                x.sip_tarih,
                x.sip_musteri_kod
            }).Select(x => new OrderGroupModel
            {
                DorlariaGuid = x.Min(z => z.sip_Guid),
                DocumentSerial = x.Key.sip_evrakno_seri,
                DocumentOrderNo = x.Key.sip_evrakno_sira,
                Date = x.Key.sip_tarih,
                DeliveryDate = x.Min(z => z.sip_teslim_tarih),
                Type = (byte)x.Key.sip_tip,
                TypeName = DorlariaFunctions.GetOrderType(x.Key.sip_tip),
                Kind = (byte)x.Key.sip_cins,
                KindName = DorlariaFunctions.GetOrderKind(x.Key.sip_cins),
                CurrentCode = x.Key.sip_musteri_kod,
                CurrentTitle = DorlariaFunctions.GetCurrentName((byte)CurrentType.Vendor, x.Key.sip_musteri_kod),
                Quantity = x.Sum(x => x.sip_miktar),
                Amount = x.Sum(x => DorlariaStatic.OrderNetAmountParameterCount == 20
                        ? DorlariaFunctions.GetOrderNetAmountV2(x.sip_tutar, x.sip_iskonto_1, x.sip_iskonto_2,
                            x.sip_iskonto_3, x.sip_iskonto_4, x.sip_iskonto_5, x.sip_iskonto_6, x.sip_masraf_1,
                            x.sip_masraf_2, x.sip_masraf_3, x.sip_masraf_4, x.sip_vergi, x.sip_masvergi, x.sip_Otv_Vergi,
                            x.sip_otvtutari, x.sip_vergisiz_fl, (byte)DistributionType.Amount, x.sip_doviz_kuru,
                            x.sip_alt_doviz_kuru, x.sip_Tevkifat_turu)
                        : DorlariaFunctions.GetOrderNetAmountV1(x.sip_tutar, x.sip_iskonto_1, x.sip_iskonto_2,
                            x.sip_iskonto_3, x.sip_iskonto_4, x.sip_iskonto_5, x.sip_iskonto_6, x.sip_masraf_1,
                            x.sip_masraf_2, x.sip_masraf_3, x.sip_masraf_4, x.sip_vergi, x.sip_masvergi, x.sip_Otv_Vergi,
                            x.sip_otvtutari, x.sip_vergisiz_fl, (byte)DistributionType.Amount, x.sip_doviz_kuru,
                            x.sip_alt_doviz_kuru)),
                RemainingQuantity = x.Sum(y => DorlariaFunctions.RemainingDocumentQuantity(y.sip_miktar, y.sip_teslim_miktar, y.sip_kapat_fl)),
                RowCount = x.Count()
            }).OrderBy(x => x.Type).ThenBy(x => x.Kind).ThenBy(x => x.DocumentSerial).ThenBy(x => x.DocumentOrderNo).ThenBy(x => x.Date).ThenBy(x => x.CurrentCode);

            // Each group is one document, keyed by type, kind, serial, order number, date and
            // customer. DorlariaGuid is the smallest row guid in the group and DeliveryDate is its
            // earliest date. Quantity and RemainingQuantity sum the open rows, so rows of 5, 3 and
            // 2 give Quantity 10 and RowCount 3. Amount uses the twenty-argument V2 net amount,
            // which also takes the withholding type, when OrderNetAmountParameterCount is 20, and
            // V1 otherwise. The six-key ordering keeps page contents in a fixed order.
            IPaginate<OrderGroupModel> paginate = result.AsQueryable().ToPaginate(request.Page, request.PageSize);

            // AutoMapper turns the page object into the response model.
            return _mapper.Map<EnumerableModel<OrderGroupModel>>(paginate);
        }

        [SecuredOperation(new[] { "OrderList" })]
        public EnumerableModel<OrderDetailModel> GetOrdersByStockCodeAndCurrentCode(OrderDetailRequestModel request)
        {
            using var db = _factory.CreateDbContext();

            // Uses the same open-order conditions as the header query and adds the stock code, so
            // it returns individual rows for one item rather than document groups.
            Expression<Func<Order_V16, bool>> predicate = x => x.sip_tip == Enum.Parse<SiparisTipi>($"{request.Type}") && // Sipariş Tipi
                                                               x.sip_cins == Enum.Parse<SiparisCinsi>($"{request.Kind}") && // Sipariş Cinsi
                                                               x.sip_depono == request.DepotNo && // Sipariş Depo No
                                                               x.sip_musteri_kod == request.CurrentCode && // Sipariş Müşteri Kodu
                                                               x.sip_miktar > x.sip_teslim_miktar && // Sipariş Miktar Büyüktür Sipariş Teslim Miktar
                                                               x.sip_kapat_fl == false && // Sipariş Kapalı Durumu
                                                               x.sip_cagrilabilir_fl == true && // Sipariş Olunsun Mu
                                                               x.sip_stok_kod == request.StockCode; // Sipariş Stok Kodu

            // Passing db.Orders makes the query run on this call's context, and the mapper
            // configuration projects rows straight to OrderDetailModel.
            IPaginate<OrderDetailModel> paginate = _orderDal.GetPageListAutoMapper<OrderDetailModel>(_mapper.ConfigurationProvider, predicate, null, null, request.Page, request.PageSize, 0, false, db.Orders);

            return _mapper.Map<EnumerableModel<OrderDetailModel>>(paginate);
        }

        [SecuredOperation(new[] { "OrderList" })]
        public EnumerableModel<OrderDetailModel> GetOrdersByDocumentInfo(OrderDocumentInfoRequestModel request)
        {
            using var db = _factory.CreateDbContext();

            // The date is compared through request.Date.Date, so the request's time of day is
            // ignored. A request at 14:30 matches rows whose sip_tarih is midnight of that same
            // day.
            Expression<Func<Order_V16, bool>> predicate = x => x.sip_tip == Enum.Parse<SiparisTipi>($"{request.Type}") && // Sipariş Tipi
                                                               x.sip_cins == Enum.Parse<SiparisCinsi>($"{request.Kind}") && // Sipariş Cinsi
                                                               x.sip_depono == request.DepotNo && // Sipariş Depo No
                                                               x.sip_evrakno_seri == request.DocumentSerial && // Sipariş Evrak Seri
                                                               x.sip_evrakno_sira == request.DocumentOrderNo && // Sipariş Evrak Sıra
                                                               x.sip_tarih == request.Date.Date && // Sipariş Tarih
                                                               x.sip_musteri_kod == request.CurrentCode && // Sipariş Müşteri Kodu
                                                               x.sip_miktar > x.sip_teslim_miktar && // Sipariş Miktar Büyüktür Sipariş Teslim Miktar
                                                               x.sip_kapat_fl == false && // Sipariş Kapalı Durumu
                                                               x.sip_cagrilabilir_fl == true; // Sipariş Olunsun Mu

            // Same data-access call as the stock-code query, so paging and projection behave the
            // same way.
            IPaginate<OrderDetailModel> paginate = _orderDal.GetPageListAutoMapper<OrderDetailModel>(_mapper.ConfigurationProvider, predicate, null, null, request.Page, request.PageSize, 0, false, db.Orders);

            return _mapper.Map<EnumerableModel<OrderDetailModel>>(paginate);
        }

        /// <summary>
        /// Needs the OrderClose claim instead of OrderList.
        /// </summary>
        [SecuredOperation(new[] { "OrderClose" })]
        public string CloseOrder(Guid dorlariaId)
        {
            using var db = _factory.CreateDbContext();

            // The row is read through this call's context, and the later Update runs on that same
            // context.
            Order_V16 order = _orderDal.Get(x => x.sip_Guid == dorlariaId, null, true, db.Orders);

            // The existence check comes first so the remaining-quantity rule is never given a
            // missing order.
            OrderRules.OrderShouldExists(order);
            // Both rules must pass before the closed flag is changed.
            OrderRules.OrderRemainingQuantityShouldBeZero(order);

            // Once closed, the row fails the sip_kapat_fl == false condition and drops out of all
            // three queries.
            order.sip_kapat_fl = true;

            _orderDal.Update(order, false, db);

            // Returns a fixed Turkish confirmation message.
            return "Sipariş kapatıldı.";
        }
    }
}
