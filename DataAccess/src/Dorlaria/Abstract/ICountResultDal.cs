/*
 * Sync repository for CountResult_V16, adding a last-order-number lookup keyed by date and depot.
 */
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Entities.V16;
using Domain.Dorlaria.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.Abstract;

public interface ICountResultDal : ISyncRepository<CountResult_V16>
{
	int GetLastOrderNo(DateTime date, int depotNo, DorlariaDbContext customContext = null!);
}
