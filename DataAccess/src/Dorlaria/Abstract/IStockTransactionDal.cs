/*
 * Declares two parallel data-access contracts, one for StockTransaction_V16 and one for
 * StockTransaction_V17. Each adds last-order-number and last-entry-cost lookups, keyed by document
 * type and serial, to the repository and query interfaces.
 */
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Domain.Dorlaria.Entities.V17;
using DataAccess.Dorlaria.EF;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.Abstract;

public interface IStockTransactionDal : ISyncRepository<StockTransaction_V16>, IQuery<StockTransaction_V16>
{
    int GetLastOrderNo(StokHareketEvrakTipi documentType, string serial, DorlariaDbContext customContext = null);
    /// <summary>
    /// Overload that adds a StokHareketTipi argument to the document type and serial key.
    /// </summary>
    int GetLastOrderNo(StokHareketEvrakTipi documentType, string serial, StokHareketTipi stockType, DorlariaDbContext customContext = null);
    /// <summary>
    /// Returns a double cost rather than an int, and also takes a CariHareketTipi.
    /// </summary>
    double GetLastEntryCost(StokHareketEvrakTipi documentType, string serial, StokHareketTipi stockType, CariHareketTipi currentAccountMovementType, DorlariaDbContext customContext = null);
}

/// <summary>
/// Same members as IStockTransactionDal, but typed on StockTransaction_V17 entities.
/// </summary>
public interface IStockTransactionDalV17 : ISyncRepository<StockTransaction_V17>, IQuery<StockTransaction_V17>
{
    int GetLastOrderNo(StokHareketEvrakTipi documentType, string serial, DorlariaDbContext customContext = null);
    int GetLastOrderNo(StokHareketEvrakTipi documentType, string serial, StokHareketTipi stockType, DorlariaDbContext customContext = null);
    double GetLastEntryCost(StokHareketEvrakTipi documentType, string serial, StokHareketTipi stockType, CariHareketTipi currentAccountMovementType, DorlariaDbContext customContext = null);
}
