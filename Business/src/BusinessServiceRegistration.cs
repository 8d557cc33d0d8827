/*
 * Extension that adds the business layer to Microsoft dependency injection: AutoMapper profiles
 * from this assembly with collection mappers, types tied to IBusinessRule, fixed
 * service-to-implementation pairs, then the data-access registrations from AddDALServices. The
 * service pairs are scoped, so each scope, such as one ASP.NET Core request, gets its own
 * instance, and any of them can be replaced by changing its line.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;
using Business.Abstract;
using Business.Concrete;
using Business.ExternalApi.Licence.MIVELIO;
using Business.ExternalApi.Licence;
using Business.ExternalApi.Time;
using Business.Mobile;
using DataAccess;
using DataAccess.Aldara.Abstract;
using DataAccess.Aldara.EF.Concrete;
using Microsoft.Extensions.DependencyInjection;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Utilities;
using System.Reflection;
namespace Business;
public static class BusinessServiceRegistration
{
    public static IServiceCollection AddBusinessServices(this IServiceCollection services)
    {
        services.AddAutoMapper(x =>
        {
            // Collection mappers let a source collection be mapped onto an existing destination
            // collection by matching items, instead of replacing the whole collection.
            x.AddCollectionMappers();

        }, Assembly.GetExecutingAssembly());
        // How IBusinessRule types are found and with what lifetime is decided inside
        // AddSubClassesOfType.
        services.AddSubClassesOfType(Assembly.GetExecutingAssembly(), typeof(IBusinessRule));
        services.AddScoped<ILicenceApi, MIVELIOApi>();
        services.AddScoped<ITimeApi, AldaraTimeApi>();
        services.AddScoped<IUserService, UserManager>();
        services.AddScoped<IAuthService, AuthManager>();
        services.AddScoped<IStockService, StockManager>();
        services.AddScoped<ICurrentAccountService, CurrentAccountManager>();
        services.AddScoped<IPriceService, PriceManager>();
        services.AddScoped<ICommonService, CommonManager>();
        services.AddScoped<IDocumentService, DocumentManager>();
        services.AddScoped<ICountingService, CountingManager>();
        services.AddScoped<IOrderService, OrderManager>();
        services.AddScoped<IInterDepotShippingReceiptVirtualTableDal, InterDepotShippingReceiptVirtualTableDal>();
        services.AddScoped<IInterDepotShippingReceiptVirtualTableHeaderDal, InterDepotShippingReceiptVirtualTableHeaderDal>();
        services.AddScoped<IMobileUuidService, MobileUuidService>();
        services.AddScoped<IDorlariaReports, DorlariaReportsManager>();
        services.AddDALServices();
        // The same collection is returned so further registrations can be chained onto the call.
        return services;
    }
}
