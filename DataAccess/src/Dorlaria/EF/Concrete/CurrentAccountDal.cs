/*
 * Repository for CurrentAccount_V16 that also reads an account's summed balance from a database
 * table function.
 */
using DataAccess.Dtos.CurrentAccount;
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;

using Microsoft.EntityFrameworkCore;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

public class CurrentAccountDal : EfRepositoryBase<CurrentAccount_V16, DorlariaDbContext>, ICurrentAccountDal
{
    public CurrentAccountDal(DorlariaDbContext context) : base(context) { }

    public IQueryable<CurrentAccountBalanceDto> GetCustomerBalance(string code, HesapHizmetCinsleri currentKind, DorlariaDbContext? customContext = null)
    {
        DorlariaDbContext dbContext = customContext ?? Context;
        // The column aliases must match CurrentAccountBalanceDto property names. The kind goes in
        // {0} as a byte and the code goes in {1}, and each sum is rounded to two decimals. Because
        // an IQueryable is returned, the SQL runs only when the caller enumerates it.
        return dbContext.Database.SqlQueryRaw<CurrentAccountBalanceDto>(@"Select TOP 100 PERCENT
    ROUND(SUM([msg_S_0101\T]),2) AS AnaDovizBorc,
    ROUND(SUM([msg_S_0102\T]),2) AS AnaDovizAlacak,
    ROUND(SUM([msg_S_0105\T]),2) AS AltDovizBorc,
    ROUND(SUM([msg_S_0106\T]),2) AS AltDovizAlacak,
    ROUND(SUM([msg_S_0109\T]),2) AS OrjDovizBorc,
    ROUND(SUM([msg_S_0110\T]),2) AS OrjDovizAlacak
FROM dbo.fn_CariTutarlar('', {0}, {1}, 0, NULL, NULL, NULL, NULL, NULL)", (byte)currentKind, code);
    }
}
