/*
 * Runs database functions that are not tied to one entity through raw SQL. The tax ratio, purchase
 * condition price and exchange rate lookups each read one nullable double and return 0 when the
 * database gives no row or NULL. Each lookup uses customContext when given, otherwise the injected
 * context. The static parameter-count helper lets OrderDal match its call to the installed
 * function signature.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Constants;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace DataAccess.Dorlaria.EF.Concrete;

public class CommonDal : ICommonDal
{
    DorlariaDbContext Context { get; }

    public CommonDal(DorlariaDbContext context) => Context = context;

    public double GetTaxRatio(byte taxPntr, DorlariaDbContext? customContext = null)
    {
        try
        {
            DorlariaDbContext dbContext = customContext ?? Context;
            double? ratio = dbContext.Database.SqlQueryRaw<double?>("SELECT dbo.fn_VergiYuzde({0})", taxPntr).AsEnumerable().FirstOrDefault();
            return ratio.GetValueOrDefault();
        }
        catch { throw; }
    }

    public double GetPurchaseConditionPrice(string stockCode, DorlariaDbContext? customContext = null)
    {
        try
        {
            DorlariaDbContext dbContext = customContext ?? Context;
            return dbContext.Database.SqlQueryRaw<double?>
                (@"SELECT TOP 1 [msg_S_0266\O] FROM dbo.fn_StokSatinAlmaSartiFoyu({0}, NULL, NULL) ORDER BY [msg_S_0264] DESC", stockCode).AsEnumerable().FirstOrDefault().GetValueOrDefault();
        }
        catch { throw; }
    }

    public double GetExchangeRate(DateTime date, byte currencyNo, KurHesaplamaSekli calculationType, DorlariaDbContext? customContext = null)
    {
        try
        {
            DorlariaDbContext dbContext = customContext ?? Context;
            double? rate = dbContext.Database.SqlQueryRaw<double?>("SELECT dbo.fn_KurBul({0},{1},{2})", date, currencyNo, calculationType).AsEnumerable().FirstOrDefault();

            return rate.GetValueOrDefault();
        }
        catch { throw; }
    }

    /// <summary>
    /// Starts the transaction on the injected context only, so lookups given a different
    /// customContext are not part of it.
    /// </summary>
    public IDbContextTransaction CreateTransaction() => Context.Database.BeginTransaction();

    internal static int GetFunctionParameterCount(DbContext dbContext, string functionName)
    {
        // Scalar functions list their return value as an extra parameter row, so subtracting one
        // leaves the input count: 20 rows gives 19, and an unknown function gives -1.
        var sql = @"SELECT COUNT(*)-1
FROM INFORMATION_SCHEMA.PARAMETERS
WHERE SPECIFIC_NAME = {0}
AND SPECIFIC_SCHEMA = 'dbo'";

        var result = dbContext.Database.SqlQueryRaw<int>(sql, functionName);
        return result.AsEnumerable().FirstOrDefault();
    }
}
