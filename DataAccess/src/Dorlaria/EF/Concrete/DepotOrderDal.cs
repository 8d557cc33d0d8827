/*
 * EF repository for DepotOrder_V16 rows in DorlariaDbContext, with only inherited base operations.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;
public class DepotOrderDal : EfRepositoryBase<DepotOrder_V16, DorlariaDbContext>, IDepotOrderDal
{
    public DepotOrderDal(DorlariaDbContext context) : base(context) { }
}
