using Models.Common;
using Models.Models.Order;
using QUASATEC.Core.Interfaces;


namespace Business.Abstract;

public interface IOrderService : IBusinessService
{
    EnumerableModel<OrderGroupModel> GetOrderHeadersByCurrentCode(OrderGroupRequestModel pageRequest);
    EnumerableModel<OrderDetailModel> GetOrdersByStockCodeAndCurrentCode(OrderDetailRequestModel request);
    EnumerableModel<OrderDetailModel> GetOrdersByDocumentInfo(OrderDocumentInfoRequestModel request);
    /// <summary>
    /// The order is addressed by its Dorlaria Guid. The outcome comes back as a string.
    /// </summary>
    string CloseOrder(Guid dorlariaId);
}
