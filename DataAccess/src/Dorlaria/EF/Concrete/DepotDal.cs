/*
 * EF repository for Depot_V16 rows in DorlariaDbContext, with only the inherited base operations.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete
{
    public class DepotDal : EfRepositoryBase<Depot_V16, DorlariaDbContext>, IDepotDal
    {
        public DepotDal(DorlariaDbContext context) : base(context)
        { }
    }
}
