using Microsoft.Extensions.DependencyInjection;
using QUASATEC.Core.Caching;
using QUASATEC.Core.Caching.Microsoft;
using QUASATEC.Core.Security.JWT;

namespace QUASATEC.Core;

public static class CoreServiceRegistration
{
    /// <summary>
    /// Registers what the core's classes resolve and nothing else registers: the HTTP context
    /// accessor, the memory cache behind ICacheManager, the JWT token helper, and a plain HttpClient
    /// made by IHttpClientFactory for classes that take HttpClient in their constructor.
    /// </summary>
    public static IServiceCollection AddCoreServices(this IServiceCollection services)
    {
        services.AddHttpContextAccessor();
        services.AddMemoryCache();
        services.AddSingleton<ICacheManager, MemoryCacheManager>();
        services.AddSingleton<ITokenHelper, JwtHelper>();
        services.AddHttpClient();
        services.AddTransient(sp => sp.GetRequiredService<IHttpClientFactory>().CreateClient());
        return services;
    }
}
