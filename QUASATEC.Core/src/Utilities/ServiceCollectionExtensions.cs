/*
 * Extension entry points that send a service collection to ServiceTools.Create, with or without
 * Autofac modules.
 */
using Autofac;
using Microsoft.Extensions.DependencyInjection;

namespace QUASATEC.Core.Utilities;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddDependencyResolvers(this IServiceCollection services)
    {
        return ServiceTools.Create(services);
    }
    
    public static IServiceCollection AddDependencyResolvers(this IServiceCollection services, params Module[] modules)
    {
        return ServiceTools.Create(services, modules);
    }
}
