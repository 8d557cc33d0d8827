/*
 * EF repository for BarcodeDefinition_V16 that builds its own DorlariaDbContext from an injected
 * factory instead of receiving one.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using Microsoft.EntityFrameworkCore;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;
public class BarcodeDefinitionDal : EfRepositoryBase<BarcodeDefinition_V16, DorlariaDbContext>, IBarcodeDefinitionDal
{
    private static DorlariaDbContext? _dorlariaDbContext;
    /// <summary>
    /// Each construction creates a new context from the factory and stores it in the static field
    /// before handing it to the base.
    /// </summary>
    public BarcodeDefinitionDal(IDbContextFactory<DorlariaDbContext> factory) : base(_dorlariaDbContext = factory.CreateDbContext())
    { }
}
