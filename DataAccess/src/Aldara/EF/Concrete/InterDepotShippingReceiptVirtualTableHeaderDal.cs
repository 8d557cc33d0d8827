/*
 * Repository for InterDepotShippingReceiptVirtualTableHeader rows in AldaraDbContext; its behavior
 * comes from EfRepositoryBase, and the constructor only forwards the injected context.
 */
using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

public class InterDepotShippingReceiptVirtualTableHeaderDal : EfRepositoryBase<InterDepotShippingReceiptVirtualTableHeader, AldaraDbContext>, IInterDepotShippingReceiptVirtualTableHeaderDal
{
	public InterDepotShippingReceiptVirtualTableHeaderDal(AldaraDbContext context) : base(context)
	{

	}
}
