/*
 * Repository for EInvoiceProcess_V16 that can find the highest sequence number recorded for a
 * document type and serial.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

using Domain.Dorlaria.Constants;

using Microsoft.EntityFrameworkCore;

namespace DataAccess.Dorlaria.EF.Concrete;
public class EInvoiceProcessDal : EfRepositoryBase<EInvoiceProcess_V16, DorlariaDbContext>, IEInvoiceProcessDal
{
    public EInvoiceProcessDal(DorlariaDbContext context) : base(context) { }

    public int GetLastOrderNo(CariHareketEvrakTipi documentType, string serial, DorlariaDbContext? customContext = null)
    {
        var dbContext = customContext ?? Context;
        // Returns 0 when no row matches, because Max runs over nullable ints; customContext
        // overrides the injected context when supplied.
        return dbContext.EInvoiceProcesses.Where(x => x.efi_evrak_tipi == documentType && x.efi_evrakno_seri == serial).Max(x => (int?)x.efi_evrakno_sira).GetValueOrDefault();
    }
}
