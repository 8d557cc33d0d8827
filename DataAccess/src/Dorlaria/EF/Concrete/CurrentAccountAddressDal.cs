/*
 * EF repository for CurrentAccountAddress_V16 rows in DorlariaDbContext, adding nothing beyond the
 * inherited base operations.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;
public class CurrentAccountAddressDal : EfRepositoryBase<CurrentAccountAddress_V16, DorlariaDbContext>, ICurrentAccountAddressDal
{
    public CurrentAccountAddressDal(DorlariaDbContext context) : base(context) { }

}
