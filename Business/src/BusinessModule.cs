/*
 * Autofac module that registers every type in this assembly under the interfaces it implements, as
 * singletons, and wraps each in an interface proxy whose calls pass through an exception-logging
 * aspect.
 */
using Autofac;
using Autofac.Extras.DynamicProxy;
using Castle.DynamicProxy;
using QUASATEC.Core.Aspects.Autofac.Exception;
using QUASATEC.Core.Interceptors;
using QUASATEC.Core.Logging.Serilog.Logger;
using System.Reflection;
namespace Business;

public class BusinessModule : Autofac.Module
{
    protected override void Load(ContainerBuilder builder)
    {
        var assembly = Assembly.GetExecutingAssembly();
        // Interception happens only on calls made through an interface; the selector supplies the
        // exception aspect with FileLogger and the name Password.
        builder.RegisterAssemblyTypes(assembly).AsImplementedInterfaces().EnableInterfaceInterceptors(new ProxyGenerationOptions()
        {
            Selector = new AspectInterceptorSelector(new MethodInterceptionBaseAttribute[] { new ExceptionSerilogAspect(typeof(FileLogger), new string[] { "Password" }) })
        }).SingleInstance();
    }
}
