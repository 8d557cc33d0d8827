using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete
{
    /// <summary>
    /// Repository for countries, which are read through DorlariaBaseDbContext.
    /// </summary>
    public class CountryDal : EfRepositoryBase<Country_V16, DorlariaBaseDbContext>, ICountryDal
    {
        public CountryDal(DorlariaBaseDbContext context) : base(context) { }
    }
}
