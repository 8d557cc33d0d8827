using DataAccess.Dorlaria.Abstract;
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

/// <summary>
/// Repository for Project_V16 rows; all data access comes from EfRepositoryBase over
/// DorlariaDbContext.
/// </summary>
public class ProjectDal : EfRepositoryBase<Project_V16, DorlariaDbContext>, IProjectDal
{
    public ProjectDal(DorlariaDbContext context) : base(context)
    {
    }
}
