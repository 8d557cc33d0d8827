using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

/// <summary>
/// Repository for users, the principal of claim and screen links.
/// </summary>
public class UserDal : EfRepositoryBase<User, AldaraDbContext>, IUserDal
{
	public UserDal(AldaraDbContext context) : base(context)
	{

	}
}
