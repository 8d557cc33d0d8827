/*
 * EF repository for Branch_V16 rows in DorlariaDbContext, with only the inherited base operations.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete
{
    public class BranchDal : EfRepositoryBase<Branch_V16, DorlariaDbContext>, IBranchDal
    {
        public BranchDal(DorlariaDbContext context) : base(context) { }
    }
}
