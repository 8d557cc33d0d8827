/*
 * Repository for UserOperationClaim links in AldaraDbContext, relying on EfRepositoryBase for its
 * operations and adding none.
 */
using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

public class UserOperationClaimDal : EfRepositoryBase<UserOperationClaim, AldaraDbContext>, IUserOperationClaimDal
{
	public UserOperationClaimDal(AldaraDbContext context) : base(context)
	{

	}
}
