using System.Linq.Expressions;
using Domain.Aldara.Entities;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Repositories;

namespace DataAccess.Aldara.Abstract;

public interface IUserDal : ISyncRepository<User>
{
	/// <summary>
	/// Users filtered and sorted by the dynamic request on top of predicate, then one page of them.
	/// Dynamic sorts come first; orderBy then keeps the page order stable.
	/// </summary>
	Task<IPaginate<User>> GetPageListAsyncByDynamic(QUASATEC.Core.Dynamic.Dynamic dynamic,
		Expression<Func<User, bool>> predicate = null,
		Expression<Func<User, object>> orderBy = null,
		int pageIndex = 0, int pageSize = 10,
		bool enableTracking = true,
		IQueryable<User> query = null,
		CancellationToken cancellationToken = default);
}
