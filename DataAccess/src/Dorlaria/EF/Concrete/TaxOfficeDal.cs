using DataAccess.Dorlaria.Abstract;
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

/// <summary>
/// Uses DorlariaBaseDbContext rather than DorlariaDbContext, so tax offices come from a different
/// context.
/// </summary>
public class TaxOfficeDal : EfRepositoryBase<TaxOffice_V16, DorlariaBaseDbContext>, ITaxOfficeDal
{
    public TaxOfficeDal(DorlariaBaseDbContext context) : base(context)
    {
    }
}
