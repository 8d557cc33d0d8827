/*
 * Registers three Entity Framework Core context factories on SQL Server and maps each repository
 * interface to its implementation, then adds the core services. Each factory is a singleton, uses
 * split queries, and turns on sensitive-data logging only while a debugger is attached. Two
 * factories go on the collection passed in, and the Dorlaria base factory goes on
 * ServiceTools.ServiceCollection. Repositories are scoped, so one instance is shared within each
 * DI scope.
 */
using DataAccess.Aldara.Abstract;
using DataAccess.Aldara.EF;
using DataAccess.Aldara.EF.Concrete;
using DataAccess.Dorlaria.Abstract;
using DataAccess.Dorlaria.EF;
using DataAccess.Dorlaria.EF.Concrete;
using Domain.Dorlaria.Constants;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QUASATEC.Core;
using QUASATEC.Core.Utilities;

namespace DataAccess;

/// <summary>
/// Wires up the three database context factories and every repository for the Aldara and Dorlaria
/// databases in one call.
/// </summary>
public static class DALServiceRegistration
{
    /// <summary>
    /// Returns the same collection it was given, so the call can be chained. The connection strings
    /// are read inside the options lambdas, which run when the options are built rather than at
    /// registration, so ServiceTools.Configuration must be set by then.
    /// </summary>
    public static IServiceCollection AddDALServices(this IServiceCollection services)
    {
        //Aldara
        services.AddDbContextFactory<AldaraDbContext>(options =>
        {
            // Split querying makes EF send a separate SQL statement for each included collection
            // instead of one joined query. Loading an entity with two collections of 10 rows each
            // then returns 1 + 10 + 10 rows rather than 100 joined rows.
            options.UseSqlServer(ServiceTools.Configuration.GetConnectionString("AldaraConnectionString"),
                o => { o.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery); });
            // The check runs each time these options are built. When it passes, parameter values
            // can appear in logs and exception messages.
            if (System.Diagnostics.Debugger.IsAttached)
                options.EnableSensitiveDataLogging();
        }, ServiceLifetime.Singleton);

        //Dorlaria Base
        ServiceTools.ServiceCollection.AddDbContextFactory<DorlariaBaseDbContext>(options =>
        {
            // This factory goes on ServiceTools.ServiceCollection rather than the services
            // argument. Its connection string comes from DorlariaStatic, not from the configuration's
            // ConnectionStrings section.
            options.UseSqlServer(DorlariaStatic.GetDorlariaBaseConnectionString(),
                o => { o.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery); });
            // This uses the same debugger-only logging rule as the Aldara context, so all three
            // contexts behave alike.
            if (System.Diagnostics.Debugger.IsAttached)
                options.EnableSensitiveDataLogging();
        }, ServiceLifetime.Singleton);
        
        //Dorlaria
        services.AddDbContextFactory<DorlariaDbContext>(options =>
        {
            // The Dorlaria context reads "DorlariaConnectionString" from configuration. The name must
            // match the key in the settings file.
            options.UseSqlServer(ServiceTools.Configuration.GetConnectionString("DorlariaConnectionString"),
                o => { o.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery); });
            // Here the same check and effect apply to the Dorlaria context.
            if (System.Diagnostics.Debugger.IsAttached)
                options.EnableSensitiveDataLogging();
        }, ServiceLifetime.Singleton);

        #region Aldara

        // Scoped repositories may depend on the singleton factories. A singleton that took one of
        // these repositories would fail under scope validation.
        services.AddScoped<IUserDal, UserDal>();
        services.AddScoped<IOperationClaimDal, OperationClaimDal>();
        services.AddScoped<IUserOperationClaimDal, UserOperationClaimDal>();
        services.AddScoped<IRefreshTokenDal, RefreshTokenDal>();
        services.AddScoped<ISettingGroupDal, SettingGroupDal>();
        services.AddScoped<ISettingDal, SettingDal>();
        services.AddScoped<IDorlariaDocumentTypeDal, DorlariaDocumentTypeDal>();
        services.AddScoped<IScreenDal, ScreenDal>();
        services.AddScoped<IUserScreenDal, UserScreenDal>();

        #endregion

        #region Dorlaria

        // Dorlaria repositories share the Dorlaria context factories, with the same split-query and
        // logging rules.
        services.AddScoped<IBankDal, BankDal>();
        // Each mapping pairs one interface with one concrete class. If an interface is registered
        // twice, the later registration wins for single resolution.
        services.AddScoped<IBarcodeDefinitionDal, BarcodeDefinitionDal>();
        services.AddScoped<IBranchDal, BranchDal>();
        services.AddScoped<ICityDal, CityDal>();
        services.AddScoped<ICommonDal, CommonDal>();
        services.AddScoped<ICompanyDal, CompanyDal>();
        services.AddScoped<ICountResultDal, CountResultDal>();
        services.AddScoped<ICountryDal, CountryDal>();
        services.AddScoped<ICurrentAccountDal, CurrentAccountDal>();
        services.AddScoped<ICurrentAccountAddressDal, CurrentAccountAddressDal>();
        services.AddScoped<ICurrentAccountTransactionDal, CurrentAccountTransactionDal>();
        services.AddScoped<ICurrentEmployeeDal, CurrentEmployeeDal>();
        services.AddScoped<IDepotDal, DepotDal>();
        services.AddScoped<IDistrictDal, DistrictDal>();
        services.AddScoped<IEInvoiceProcessDal, EInvoiceProcessDal>();
        services.AddScoped<IExpenseAccountDal, ExpenseAccountDal>();
        services.AddScoped<IOrderDal, OrderDal>();
        services.AddScoped<IPaymentOrderDal, PaymentOrderDal>();
        services.AddScoped<IPaymentPlanDal, PaymentPlanDal>();
        services.AddScoped<IProjectDal, ProjectDal>();
        services.AddScoped<IResponsibilityCenterDal, ResponsibilityCenterDal>();
        services.AddScoped<ISafeDal, SafeDal>();
        services.AddScoped<ISalePriceListDal, SalePriceListDal>();
        services.AddScoped<ISalePriceListDefinitionDal, SalePriceListDefinitionDal>();
        services.AddScoped<IStockDal, StockDal>();
        services.AddScoped<IStockCurrentDiscountDefinitionDal, StockCurrentDiscountDefinitionDal>();
        services.AddScoped<IStockTransactionDal, StockTransactionDal>();
        services.AddScoped<ITaxOfficeDal, TaxOfficeDal>();
        services.AddScoped<IDepotOrderDal, DepotOrderDal>();
        // The reports repository is registered scoped like the rest, so no special lifetime
        // applies to it.
        services.AddScoped<IDorlariaReportsDal, DorlariaReportsDal>();

        #endregion

        // The core services are added after all the data-access registrations. They share this
        // same collection.
        services.AddCoreServices();
        return services;
    }
}
