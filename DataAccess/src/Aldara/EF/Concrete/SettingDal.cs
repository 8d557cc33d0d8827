using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

/// <summary>
/// Repository for application settings in the Aldara context.
/// </summary>
public class SettingDal : EfRepositoryBase<Setting, AldaraDbContext>, ISettingDal
{
	public SettingDal(AldaraDbContext context) : base(context)
	{

	}
}
