/*
 * Gives InterDepotShippingReceiptVirtualTable entities a repository over AldaraDbContext,
 * inheriting every operation from EfRepositoryBase and adding none.
 */
using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

public class InterDepotShippingReceiptVirtualTableDal : EfRepositoryBase<InterDepotShippingReceiptVirtualTable, AldaraDbContext>, IInterDepotShippingReceiptVirtualTableDal
{
	public InterDepotShippingReceiptVirtualTableDal(AldaraDbContext context) : base(context)
	{

	}
}
