/*
 * Repository for CountResult_V16 that adds a lookup of the highest document number for a day and
 * depot.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

public class CountResultDal : EfRepositoryBase<CountResult_V16, DorlariaDbContext>, ICountResultDal
{
    public CountResultDal(DorlariaDbContext context) : base(context) { }

    public int GetLastOrderNo(DateTime date, int depotNo, DorlariaDbContext? customContext = null)
    {
        var dbContext = customContext ?? Context;

        // Only the date part is compared, and the nullable Max turns an empty match into 0 instead
        // of throwing.
        return dbContext.CountResults.Where(x => x.sym_tarihi == date.Date && x.sym_depono == depotNo).Max(x => (int?)x.sym_evrakno).GetValueOrDefault();
    }
}
