/*
 * Repository for stock rows that adds raw SQL reads of depot quantities and an insert that
 * supplies an explicit identity value. The quantity methods select from table-valued database
 * functions and alias their columns to the QuantityInDepotDto property names. Each method uses the
 * given context, or the repository's own context when none is given.
 */
using DataAccess.Dtos.Stock;
using DataAccess.Dorlaria.Abstract;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

public class StockDal : EfRepositoryBase<Stock_V16, DorlariaDbContext>, IStockDal
{
    public StockDal(DorlariaDbContext context) : base(context)
    {
    }
    
    public IQueryable<QuantityInDepotDto> QuantityInDepots(string stockCode, DorlariaDbContext? customContext = null)
    {
        var context = customContext ?? Context;
        // The stock code is bound once as {0} and used both by the unit function and by the
        // distribution function. The unit pointer is fixed at 1, and quantities are rounded to
        // three decimals.
        var sql =
            "Select [msg_S_0873] AS DepotNo\r\n     , [msg_S_0874] AS DepotName\r\n     , CONVERT(TINYINT, 1) AS UnitPntr\r\n     , dbo.fn_StokBirimi({0},1) AS Unit\r\n     , ROUND([msg_S_0343\\T],3) AS Quantity\r\nFROM fn_Stok_Depo_Dagilim({0})";
        // The query runs only when the returned IQueryable is enumerated.
        return context.Database.SqlQueryRaw<QuantityInDepotDto>(sql, stockCode);
    }

    public IQueryable<QuantityInDepotDto> QuantityInDepotsWithUnits(string stockCode, DorlariaDbContext? customContext = null)
    {
        var context = customContext ?? Context;
        // Here the unit pointer and the unit name come from the function's own columns instead of
        // being fixed at 1.
        var sql =
            "Select [msg_S_0873] AS DepotNo\r\n     , [msg_S_0874] AS DepotName\r\n     , CONVERT(TINYINT, [#msg_S_0010]) AS UnitPntr\r\n     , [msg_S_0166\\G] AS Unit\r\n     , ROUND([msg_S_0343\\T],3) AS Quantity\r\nFROM fn_Stok_Depo_Dagilim_BirimDetayli({0})";
        return context.Database.SqlQueryRaw<QuantityInDepotDto>(sql, stockCode);
    }

    public IQueryable<QuantityInDepotDto> QuantityInSelfDepot(string stockCode, int depotNo, DorlariaDbContext? customContext = null)
    {
        var context = customContext ?? Context;
        // Only the row whose depot column equals depotNo, bound as {1}, is kept, and TOP 1 caps
        // the result at one row.
        var sql =
            "Select TOP 1 [msg_S_0873] AS DepotNo\r\n     , [msg_S_0874] AS DepotName\r\n     , CONVERT(TINYINT, 1) AS UnitPntr\r\n     , dbo.fn_StokBirimi({0},1) AS Unit\r\n     , ROUND([msg_S_0343\\T],3) AS Quantity\r\nFROM fn_Stok_Depo_Dagilim({0}) WHERE [msg_S_0873] = {1}";
        return context.Database.SqlQueryRaw<QuantityInDepotDto>(sql, stockCode, depotNo);
    }

    public void AddStockWithIdentityInsert(Stock_V16 stock, DorlariaDbContext? customContext = null)
    {
        var context = customContext ?? Context;
        try
        {
            // The connection is opened explicitly so that the session-level IDENTITY_INSERT
            // setting and the insert share one connection.
            context.Database.OpenConnection();
            context.Database.ExecuteSqlRaw("SET IDENTITY_INSERT STOKLAR ON");
            Add(stock, context);
        }
        catch
        {
            throw;
        }
        finally
        {
            // The finally block turns identity insert off and closes the connection even if Add
            // throws.
            context.Database.ExecuteSqlRaw("SET IDENTITY_INSERT STOKLAR OFF");
            context.Database.CloseConnection();
        }
    }
}
