/*
 * Repository for OperationClaim entities in AldaraDbContext, with its operations inherited from
 * EfRepositoryBase and none added.
 */
using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

public class OperationClaimDal : EfRepositoryBase<OperationClaim, AldaraDbContext>, IOperationClaimDal
{
	public OperationClaimDal(AldaraDbContext context) : base(context)
	{

	}
}
