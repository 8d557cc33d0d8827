using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

/// <summary>
/// Repository for setting groups in the Aldara context.
/// </summary>
public class SettingGroupDal : EfRepositoryBase<SettingGroup, AldaraDbContext>, ISettingGroupDal
{
	public SettingGroupDal(AldaraDbContext context) : base(context)
	{

	}
}
