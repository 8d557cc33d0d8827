/*
 * Repository for UserScreen links in AldaraDbContext; its operations come from EfRepositoryBase
 * unchanged.
 */
using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

public class UserScreenDal : EfRepositoryBase<UserScreen, AldaraDbContext>, IUserScreenDal
{
	public UserScreenDal(AldaraDbContext context) : base(context)
	{

	}
}
