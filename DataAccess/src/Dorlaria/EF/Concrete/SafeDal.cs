/*
 * Repository for Safe_V16 rows over DorlariaDbContext, with every operation inherited from
 * EfRepositoryBase.
 */
using DataAccess.Dorlaria.Abstract;
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

public class SafeDal : EfRepositoryBase<Safe_V16, DorlariaDbContext>, ISafeDal
{
    public SafeDal(DorlariaDbContext context) : base(context)
    {
    }
}
