using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities;
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.Abstract;

/// <summary>
/// Sync repository for Order_V16, adding a last-order-number lookup by SiparisTipi order type,
/// SiparisCinsi order kind and serial.
/// </summary>
public interface IOrderDal : ISyncRepository<Order_V16>
{
	int GetLastOrderNo(SiparisTipi orderType, SiparisCinsi orderKind, string serial);
}
