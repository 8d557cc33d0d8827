using Castle.DynamicProxy;

namespace QUASATEC.Core.Interceptors;

/// <summary>
/// Base of every aspect. AspectInterceptorSelector collects these from the class, the global list
/// and the method, and orders them by Priority (lower runs first, that is outermost).
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
public abstract class MethodInterceptionBaseAttribute : Attribute, IInterceptor
{
    public int Priority { get; set; }

    public abstract void Intercept(IInvocation invocation);
}
