using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete
{
    /// <summary>
    /// Repository for cities, which are read through DorlariaBaseDbContext instead of the company
    /// context.
    /// </summary>
    public class CityDal : EfRepositoryBase<City_V16, DorlariaBaseDbContext>, ICityDal
    {
        public CityDal(DorlariaBaseDbContext context) : base(context) { }
    }
}
