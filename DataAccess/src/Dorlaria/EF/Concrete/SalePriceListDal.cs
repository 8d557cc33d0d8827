/*
 * Repository for sale price lists that also computes a last entry cost by calling a scalar
 * database function. The function can take four, five or six arguments. The constructor reads how
 * many it takes into a static field shared by all instances, and GetLastEntryCost builds its
 * argument list from that count.
 */
using System.Data;
using DataAccess.Dtos.Price;
using DataAccess.Dtos.CurrentAccount;
using DataAccess.Dorlaria.Abstract;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using QUASATEC.Core.Extensions;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

public class SalePriceListDal : EfRepositoryBase<SalePriceList_V16, DorlariaDbContext>, ISalePriceListDal
{
    private const string _lastEntryCostFunctionName = "AldaraSonGirisMaliyeti";

    public SalePriceListDal(DorlariaDbContext context) : base(context)
    {
        // Each new instance queries the function's parameter count again and overwrites the shared
        // static value.
        DorlariaStatic.LastEntryCostParameterCount = CommonDal.GetFunctionParameterCount(context, _lastEntryCostFunctionName);
    }

    public double GetLastEntryCost(LastEntryCostDto parameter, DorlariaDbContext? customContext = null)
    {
        var context = customContext ?? Context;
        // A stock code that fails the string check returns a cost of 0 without querying.
        if (!parameter.StockCode.IsSafeSqlString()) return 0;

        // Builder parameters
        var count = DorlariaStatic.LastEntryCostParameterCount;
        // Any count other than 4, 5 or 6 throws.
        var parameters = count switch
        {
            4 => new object[] { parameter.StockCode, parameter.Date, parameter.TaxIncluded, parameter.DepotNo },
            5 => new object[]
            {
                parameter.StockCode, parameter.Date, parameter.TaxIncluded, parameter.DepotNo, parameter.PurchaseCondition
            },
            6 => new object[]
            {
                parameter.StockCode, parameter.Date, parameter.TaxIncluded, parameter.DepotNo, parameter.PurchaseCondition,
                parameter.InvoiceDependency
            },
            _ => throw new Exception("Invalid parameter count")
        };
        // With four arguments this gives "{0}, {1}, {2}, {3}". SqlQueryRaw turns each placeholder
        // into a database parameter.
        var paramString = string.Join(", ", parameters.Select((_, index) => $"{{{index}}}"));
        var sqlParameters = parameters.Select(p => p ?? DBNull.Value).ToArray();

        var sqlText = $"SELECT dbo.{_lastEntryCostFunctionName}({paramString})";
        // If the query returns no row, FirstOrDefault yields 0.
        return context.Database.SqlQueryRaw<double>(sqlText, sqlParameters).AsEnumerable().FirstOrDefault();
    }
}
