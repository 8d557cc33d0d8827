/*
 * EF repository whose entity is StockPriceChanges_V16 in DorlariaDbContext, exposing only the
 * inherited base operations.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete
{
    public class DorlariaReportsDal : EfRepositoryBase<StockPriceChanges_V16, DorlariaDbContext>, IDorlariaReportsDal
    {
        public DorlariaReportsDal(DorlariaDbContext context) : base(context) { }
    }
}
