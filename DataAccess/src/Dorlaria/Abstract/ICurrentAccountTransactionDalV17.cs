using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V17;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.Abstract;

/// <summary>
/// Sync repository for CurrentAccountTransaction_V17; its last-order-number lookup takes document
/// type and serial but no context argument.
/// </summary>
public interface ICurrentAccountTransactionDalV17 : ISyncRepository<CurrentAccountTransaction_V17>
{
	int GetLastOrderNo(CariHareketEvrakTipi documentType, string serial);
}
