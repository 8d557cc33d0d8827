using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities;
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.Abstract;

/// <summary>
/// Sync repository for CurrentAccountTransaction_V16, adding a last-order-number lookup by
/// CariHareketEvrakTipi document type and serial, with an optional DorlariaDbContext.
/// </summary>
public interface ICurrentAccountTransactionDal : ISyncRepository<CurrentAccountTransaction_V16>
{
	int GetLastOrderNo(CariHareketEvrakTipi documentType, string serial, DorlariaDbContext customContext = null!);
}
