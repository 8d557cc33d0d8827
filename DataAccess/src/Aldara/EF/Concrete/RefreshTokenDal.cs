using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

/// <summary>
/// Repository for refresh tokens kept in the Aldara context.
/// </summary>
public class RefreshTokenDal : EfRepositoryBase<RefreshToken, AldaraDbContext>, IRefreshTokenDal
{
	public RefreshTokenDal(AldaraDbContext context) : base(context)
	{

	}
}
