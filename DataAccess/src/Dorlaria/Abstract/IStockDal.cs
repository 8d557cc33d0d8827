/*
 * Declares the stock data-access contract: Stock_V16 repository and query operations, plus depot
 * quantity queries and an add that uses identity insert.
 */
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;
using System.Linq;
using DataAccess.Dtos.Stock;
using DataAccess.Dorlaria.EF;

namespace DataAccess.Dorlaria.Abstract;
public interface IStockDal : ISyncRepository<Stock_V16>, IQuery<Stock_V16>
{
    /// <summary>
    /// Returns IQueryable, so callers can compose further filters before it runs; customContext is
    /// optional and defaults to null.
    /// </summary>
    IQueryable<QuantityInDepotDto> QuantityInDepots(string stockCode, DorlariaDbContext customContext = null);
    IQueryable<QuantityInDepotDto> QuantityInDepotsWithUnits(string stockCode, DorlariaDbContext customContext = null);
    IQueryable<QuantityInDepotDto> QuantityInSelfDepot(string stockCode, int depotNo, DorlariaDbContext customContext = null);
    void AddStockWithIdentityInsert(Stock_V16 stock, DorlariaDbContext customContext = null);
}
