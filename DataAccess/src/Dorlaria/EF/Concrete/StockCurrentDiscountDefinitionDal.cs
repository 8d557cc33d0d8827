/*
 * Repository for StockCurrentDiscountDefinition_V16 rows over DorlariaDbContext; it adds nothing
 * to the CRUD operations inherited from EfRepositoryBase.
 */
using DataAccess.Dorlaria.Abstract;
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

public class StockCurrentDiscountDefinitionDal : EfRepositoryBase<StockCurrentDiscountDefinition_V16, DorlariaDbContext>, IStockCurrentDiscountDefinitionDal
{
    public StockCurrentDiscountDefinitionDal(DorlariaDbContext context) : base(context)
    {
    }
}
