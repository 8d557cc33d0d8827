using Castle.DynamicProxy;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using QUASATEC.Core.Caching;
using QUASATEC.Core.Interceptors;
using QUASATEC.Core.Utilities;

namespace QUASATEC.Core.Aspects.Autofac.Caching;

/// <summary>
/// Keeps a method's result for the given number of minutes, keyed by the method's full name and its
/// arguments, and returns the kept result without running the method while it lasts. Methods that
/// return a Task are run every time and not cached, because the task itself would be kept.
/// </summary>
public sealed class CacheAspect : MethodInterception
{
    private readonly int _duration;

    public CacheAspect(int duration = 60)
    {
        _duration = duration;
    }

    public override void Intercept(IInvocation invocation)
    {
        if (IsAsyncMethod(invocation.Method) || invocation.Method.ReturnType == typeof(void))
        {
            invocation.Proceed();
            return;
        }

        // Resolved per call, so a provider set after the container was built is used.
        var cacheManager = ServiceTools.ServiceProvider.GetRequiredService<ICacheManager>();
        var key = CreateKey(invocation);

        if (cacheManager.IsAdd(key))
        {
            invocation.ReturnValue = cacheManager.Get(key);
            return;
        }

        invocation.Proceed();
        cacheManager.Add(key, invocation.ReturnValue, _duration);
    }

    private static string CreateKey(IInvocation invocation)
    {
        var methodName = $"{invocation.Method.ReflectedType?.FullName}.{invocation.Method.Name}";
        var arguments = invocation.Arguments.Select(x => x == null ? "<Null>" : JsonConvert.SerializeObject(x));
        return $"{methodName}({string.Join(",", arguments)})";
    }
}
