/*
 * Repository for CurrentAccountTransaction_V16 that can find the highest sequence number used for
 * a document type and serial.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

using Domain.Dorlaria.Constants;

using Microsoft.EntityFrameworkCore;

namespace DataAccess.Dorlaria.EF.Concrete;

public class CurrentAccountTransactionDal : EfRepositoryBase<CurrentAccountTransaction_V16, DorlariaDbContext>, ICurrentAccountTransactionDal
{
    public CurrentAccountTransactionDal(DorlariaDbContext context) : base(context) { }

    public int GetLastOrderNo(CariHareketEvrakTipi documentType, string serial, DorlariaDbContext? customContext = null)
    {
        var dbContext = customContext ?? Context;
        // Casting to int? lets Max return null on no match, so a new type and serial pair yields
        // 0; customContext, when given, replaces the injected context.
        return dbContext.CurrentAccountTransactions.Where(x => x.cha_evrak_tip == documentType && x.cha_evrakno_seri == serial).Max(x => (int?)x.cha_evrakno_sira).GetValueOrDefault();
    }
}
