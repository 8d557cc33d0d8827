/*
 * Starts a Stopwatch before an intercepted call and resets it afterwards.
 */
using Castle.DynamicProxy;
using Microsoft.Extensions.DependencyInjection;
using QUASATEC.Core.Interceptors;
using QUASATEC.Core.Utilities;

namespace QUASATEC.Core.Aspects.Autofac.Performance;

public class PerformanceAspect : MethodInterception
{
    private readonly int _interval;
    private readonly System.Diagnostics.Stopwatch _stopwatch;

    public PerformanceAspect(int interval)
    {
        _interval = interval;
        // ServiceTools.ServiceProvider must be set before this aspect is constructed. The one
        // stopwatch is shared by every call through this aspect instance.
        _stopwatch = ServiceTools.ServiceProvider.GetService<System.Diagnostics.Stopwatch>();
    }

    protected override void OnBefore(IInvocation invocation)
    {
        _stopwatch.Start();
    }

    protected override void OnAfter(IInvocation invocation)
    {
        _stopwatch.Reset();
    }
}
