// Stand-in for the Autofac.Extras.DynamicProxy package (not served here): only the
// EnableInterfaceInterceptors(ProxyGenerationOptions) extension that the Business module calls.
using Autofac.Builder;
using Autofac.Core;
using Autofac.Core.Resolving.Pipeline;
using Castle.DynamicProxy;

namespace Autofac.Extras.DynamicProxy;

public static class RegistrationExtensions
{
    private static readonly ProxyGenerator ProxyGenerator = new();

    /// <summary>
    /// Wraps each instance the registration activates in an interface proxy over the interfaces
    /// it is registered as, so calls made through those interfaces pass through the interceptors.
    /// The interceptors come from options.Selector (for example AspectInterceptorSelector), which
    /// Castle asks once per method; calls made on the concrete class are not intercepted.
    /// </summary>
    public static IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> EnableInterfaceInterceptors<TLimit, TActivatorData, TRegistrationStyle>(
        this IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registration,
        ProxyGenerationOptions options = null)
    {
        ArgumentNullException.ThrowIfNull(registration);
        var proxyOptions = options ?? ProxyGenerationOptions.Default;

        registration.ConfigurePipeline(pipeline =>
            pipeline.Use(PipelinePhase.Activation, MiddlewareInsertionMode.StartOfPhase, (context, next) =>
            {
                next(context);

                var instance = context.Instance;
                if (instance == null || ProxyUtil.IsProxy(instance))
                    return;

                var proxiedInterfaces = context.Registration.Services
                    .OfType<IServiceWithType>()
                    .Select(s => s.ServiceType)
                    .Where(t => t.IsInterface && !t.ContainsGenericParameters && ProxyUtil.IsAccessible(t) && t.IsInstanceOfType(instance))
                    .Distinct()
                    .ToArray();

                if (proxiedInterfaces.Length == 0)
                    return;

                context.Instance = ProxyGenerator.CreateInterfaceProxyWithTargetInterface(
                    proxiedInterfaces[0],
                    proxiedInterfaces.Skip(1).ToArray(),
                    instance,
                    proxyOptions,
                    Array.Empty<IInterceptor>());
            }));

        return registration;
    }
}
