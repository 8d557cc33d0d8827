/*
 * Repository for ResponsibilityCenter_V16 rows over DorlariaDbContext, with every operation
 * inherited from EfRepositoryBase and nothing added here.
 */
using DataAccess.Dorlaria.Abstract;
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

public class ResponsibilityCenterDal : EfRepositoryBase<ResponsibilityCenter_V16, DorlariaDbContext>, IResponsibilityCenterDal
{
    public ResponsibilityCenterDal(DorlariaDbContext context) : base(context)
    {
    }
}
