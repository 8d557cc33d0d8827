/*
 * Queries stock transaction rows for the highest document sequence number and for a unit cost. The
 * queries use no tracking and filter by document type, serial and, in some overloads, stock
 * movement type.
 */
using DataAccess.Dorlaria.Abstract;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

public class StockTransactionDal : EfRepositoryBase<StockTransaction_V16, DorlariaDbContext>, IStockTransactionDal
{
    public StockTransactionDal(DorlariaDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Returns the highest sequence number for the document type and serial. For example, rows
    /// numbered 3 and 7 give 7.
    /// </summary>
    public int GetLastOrderNo(StokHareketEvrakTipi documentType, string serial, DorlariaDbContext? customContext = null)
    {
        var context = customContext ?? Context;
        return context.StockTransactions.AsNoTracking()
            .Where(x => x.sth_evraktip == documentType && x.sth_evrakno_seri == serial)
            .Max(x => (int?)x.sth_evrakno_sira) ?? 0;
    }
    
    /// <summary>
    /// Same as the other overload, but it also requires the movement type to match.
    /// </summary>
    public int GetLastOrderNo(StokHareketEvrakTipi documentType, string serial, StokHareketTipi stockType, DorlariaDbContext? customContext = null)
    {
        var context = customContext ?? Context;
        return context.StockTransactions.AsNoTracking()
            .Where(x => x.sth_evraktip == documentType && x.sth_evrakno_seri == serial && x.sth_tip == stockType)
            .Max(x => (int?)x.sth_evrakno_sira) ?? 0;
    }
    
    /// <summary>
    /// The currentAccountMovementType argument plays no part in the query.
    /// </summary>
    public double GetLastEntryCost(StokHareketEvrakTipi documentType, string serial, StokHareketTipi stockType, CariHareketTipi currentAccountMovementType, DorlariaDbContext? customContext = null)
    {
        var context = customContext ?? Context;
        // Picks the matching row with the latest date.
        var result = context.StockTransactions.AsNoTracking()
            .Where(x => x.sth_evraktip == documentType && x.sth_evrakno_seri == serial && x.sth_tip == stockType)
            .OrderByDescending(x => x.sth_tarih)
            .FirstOrDefault();
        // Divides the amount by the quantity. For example, 100 over 4 gives 25. A quantity of zero
        // or less divides by 1, so it returns the amount 100. With no matching row the result is
        // 0.
        if (result != null) return result.sth_tutar / (result.sth_miktar > 0 ? result.sth_miktar : 1d);
        return 0d;
    }
}
