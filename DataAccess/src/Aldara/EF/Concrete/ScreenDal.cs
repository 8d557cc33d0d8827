/*
 * Repository for Screen entities in AldaraDbContext; it adds nothing to the inherited
 * EfRepositoryBase operations.
 */
using DataAccess.Aldara.Abstract;
using Domain.Aldara.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.EF.Concrete;

public class ScreenDal : EfRepositoryBase<Screen, AldaraDbContext>, IScreenDal
{
	public ScreenDal(AldaraDbContext context) : base(context)
	{

	}
}
