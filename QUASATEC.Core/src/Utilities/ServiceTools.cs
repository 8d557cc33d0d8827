/*
 * Keeps process-wide static handles to configuration, a built service provider, an optional
 * Autofac container and the service collection. These let code outside dependency injection
 * resolve services. One of the Create overloads has to run before GetService or Resolve; only the
 * overload that takes modules sets Container. The class also registers every concrete subtype of a
 * type from an assembly, and maps XML schema type names to .NET types.
 */
using System.Reflection;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using QUASATEC.Core.Extensions;

namespace QUASATEC.Core.Utilities;

#nullable disable
public static class ServiceTools
{
    public static IConfiguration Configuration { get; set; }

    public static IContainer Container { get; set; }

    public static IServiceProvider ServiceProvider { get; set; }

    public static IServiceCollection ServiceCollection { get; set; }

    public static IServiceCollection Create(IHostApplicationBuilder builder)
    {
        Configuration =  builder.Configuration;
        // The provider is built from the registrations present at this moment; services added
        // later are not visible through ServiceProvider.
        ServiceProvider = builder.Services.BuildServiceProvider();
        ServiceCollection =  builder.Services;
        return builder.Services;
    }

    public static IServiceCollection Create(IServiceCollection services)
    {
        ServiceProvider = services.BuildServiceProvider();
        ServiceCollection = services;
        return services;
    }

    public static IServiceCollection Create(IServiceCollection services , Autofac.Module[] modules)
    {
        ServiceProvider = services.BuildServiceProvider();
        // The Autofac container is built separately from the same registrations, so singletons
        // resolved here and through ServiceProvider are different instances.
        Container = Build(services , modules);
        ServiceCollection = services;
        return services;
    }

    public static IContainer Build(IServiceCollection services, params Autofac.Module[] modules)
    {
        var builder = new ContainerBuilder();
            
        // Copies every registration in the collection into Autofac before any module can add to or
        // override it.
        builder.Populate(services);
            
        foreach (var module in modules)
        {
            builder.RegisterModule(module);
        }

        return builder.Build();
    }
    
    public static T GetService<T>() where T : class 
    {
        // Returns null for an unregistered type; throws NullReferenceException if no Create
        // overload has run.
        return (T)ServiceProvider!.GetService(typeof(T));
    }
    
    public static T Resolve<T>() where T : class
    {
        // Each call begins a new lifetime scope, so scoped services come from that new scope and
        // are not shared between calls.
        return Container!.BeginLifetimeScope().Resolve<T>();
    }
    
    public static IServiceCollection AddSubClassesOfType(
        this IServiceCollection services,
        Assembly assembly,
        Type type,
        Func<IServiceCollection, Type, IServiceCollection>? addWithLifeCycle = null)
    {
        // Includes the type itself when it is concrete; abstract classes and interfaces are
        // skipped.
        var types = assembly.GetTypes().Where(t => type.IsAssignableFrom(t) && t is { IsClass: true, IsAbstract: false }).ToList();
        foreach (var implementedType in types)
        {
            // By default each type is registered as itself with scoped lifetime; the delegate lets
            // the caller choose another lifetime or service type.
            if (addWithLifeCycle is null)
                services.AddScoped(implementedType);
            else
                addWithLifeCycle(services, implementedType);
        }
        return services;
    }
    
    internal static Type GetTypeFromXmlSchemaType(string schemaType)
    {
        // Matching ignores case after ReplaceTurkishToLatin. For example, "xs:dateTime" becomes
        // "xs:datetime" and maps to DateTime. Any name not listed throws ArgumentException.
        return schemaType.ToLower().ReplaceTurkishToLatin() switch
        {
            "xs:string" => typeof(string),
            "xs:int" => typeof(int),
            "xs:long" => typeof(long),
            "xs:boolean" => typeof(bool),
            "xs:decimal" => typeof(decimal),
            "xs:float" => typeof(float),
            "xs:double" => typeof(double),
            "xs:unsignedbyte" => typeof(byte),
            "xs:gmonth" or "xs:time" or "xs:date" or "xs:gday" or "xs:gyear" or "xs:duration" or "xs:datetime" or "xs:gyearmonth" or "xs:gmonthday" => typeof(DateTime),
            "xs:base64binary" or "xs:hexbinary" => typeof(byte[]),
            "xs:anyuri" => typeof(Uri),
            "xs:qname" => typeof(System.Xml.XmlQualifiedName),
            "xs:notation" => typeof(System.Xml.XmlNotation),
            _ => throw new ArgumentException($"Unsupported XML schema type: {schemaType}")
        };
    }
}
