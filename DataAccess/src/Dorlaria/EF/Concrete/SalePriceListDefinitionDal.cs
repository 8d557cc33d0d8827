/*
 * Repository for SalePriceListDefinition_V16 rows over DorlariaDbContext; all behaviour is
 * inherited from EfRepositoryBase.
 */
using DataAccess.Dorlaria.Abstract;
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

public class SalePriceListDefinitionDal : EfRepositoryBase<SalePriceListDefinition_V16, DorlariaDbContext>, ISalePriceListDefinitionDal
{
    public SalePriceListDefinitionDal(DorlariaDbContext context) : base(context)
    {
    }
}
