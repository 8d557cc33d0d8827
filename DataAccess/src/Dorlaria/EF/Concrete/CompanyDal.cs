/*
 * EF repository for Company_V16 rows in DorlariaDbContext, relying solely on EfRepositoryBase
 * operations.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete
{
    public class CompanyDal : EfRepositoryBase<Company_V16, DorlariaDbContext>, ICompanyDal
    {
        public CompanyDal(DorlariaDbContext context) : base(context) { }
    }
}
