/*
 * EF repository for CurrentEmployee_V16 rows in DorlariaDbContext, with only the operations
 * inherited from EfRepositoryBase.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

public class CurrentEmployeeDal : EfRepositoryBase<CurrentEmployee_V16, DorlariaDbContext>, ICurrentEmployeeDal
{
    public CurrentEmployeeDal(DorlariaDbContext context) : base(context) { }
}
