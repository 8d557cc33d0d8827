using DataAccess.Dtos.Price;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Domain.Dorlaria.Entities;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.Abstract;

/// <summary>
/// Sync repository for SalePriceList_V16, adding a last entry cost lookup driven by a
/// LastEntryCostDto parameter, with an optional DorlariaDbContext.
/// </summary>
public interface ISalePriceListDal : ISyncRepository<SalePriceList_V16>
{
	double GetLastEntryCost(LastEntryCostDto parameter, DorlariaDbContext customContext = null!);
}
