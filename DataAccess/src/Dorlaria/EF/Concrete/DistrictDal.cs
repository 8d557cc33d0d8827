using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete
{
    /// <summary>
    /// Repository for districts, which are read through DorlariaBaseDbContext.
    /// </summary>
    public class DistrictDal : EfRepositoryBase<District_V16, DorlariaBaseDbContext>, IDistrictDal
    {
        public DistrictDal(DorlariaBaseDbContext context) : base(context) { }
    }
}
