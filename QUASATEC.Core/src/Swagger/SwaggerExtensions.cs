/*
 * Sets up Swagger document generation and the Swagger UI from one SwaggerConfig that the caller
 * fills in through a delegate. ConfigureCustomSwagger registers that config as a singleton and
 * turns its optional parts into Swashbuckle filters: the JSON-ignore filter, a bearer security
 * scheme, and one required-header filter per header entry. UseCustomSwagger later reads the same
 * singleton back from the service provider, so ConfigureCustomSwagger must run first. With API
 * versioning, the UI gets one endpoint per version group; without it, the UI gets a single v1
 * endpoint.
 */
using Asp.Versioning.ApiExplorer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi.Models;
using QUASATEC.Core.Swagger.Configs;
using QUASATEC.Core.Swagger.OperationFilters;
using QUASATEC.Core.Swagger.ProduceResponseType;

namespace QUASATEC.Core.Swagger;

public static class SwaggerExtensions
{
    internal static IServiceCollection ConfigureCustomResponseTypeModelProvider(this IServiceCollection services, ResponseTypeModelProviderConfig config)
    {
        services.AddSingleton(config);
        services.AddSingleton<IApplicationModelProvider, ProduceResponseTypeModelProvider>();
        return services;
    }

    public static IServiceCollection ConfigureCustomSwagger(this IServiceCollection services)
    {
        // Passes an empty delegate, so every setting keeps the default that SwaggerConfig gives
        // it.
        return services.ConfigureCustomSwagger(_ => {});
    }
    
    public static IServiceCollection ConfigureCustomSwagger(this IServiceCollection services , Action<SwaggerConfig> configAction)
    {
        var config = new SwaggerConfig();
        configAction(config);
        
        // Registered so UseCustomSwagger can resolve the same instance when the pipeline is built.
        services.AddSingleton(config);

        if(config.ResponseTypeModelProviderConfig is not null)
            services.ConfigureCustomResponseTypeModelProvider(config.ResponseTypeModelProviderConfig);
        
        services.AddSwaggerGen(c =>
        {
            if (config.EnabledJsonIgnoreFilter)
                c.OperationFilter<JsonIgnoreOperationFilter>();
            // When two actions share a path and HTTP method, only the first description is kept
            // instead of failing document generation.
            c.ResolveConflictingActions(apiDescriptions => apiDescriptions.First());
            if (config.BearerConfig is not null)
            {
                // HeaderKey is used both as the security definition name and as the HTTP scheme,
                // so the operation filter below must refer to the definition by that key.
                c.AddSecurityDefinition(config.BearerConfig.HeaderKey, new OpenApiSecurityScheme
                {
                    In = ParameterLocation.Header,
                    BearerFormat = "JWT",
                    Type = SecuritySchemeType.Http,
                    Scheme = config.BearerConfig.HeaderKey,
                    Description = config.BearerConfig.BearerDescription
                });
                c.OperationFilter<AuthenticationRequirements>(config.BearerConfig);
            }
            
            if(config.Headers is not null) 
                foreach (var header in config.Headers)
                {
                    // Adds a separate filter instance for each header pair: the key and the value
                    // are passed as constructor arguments.
                    c.OperationFilter<AddRequiredHeaderParameter>(header.Key,header.Value);
                }
        });

        // ConfigureSwaggerOptions is applied to the Swagger generator options when the options are
        // first resolved.
        services.ConfigureOptions<QUASATEC.Core.Swagger.Configuration.ConfigureSwaggerOptions>();


        return services;
    }

    public static IApplicationBuilder UseCustomSwagger(this IApplicationBuilder app , bool withApiVersioning = true)
    {
        // GetService returns null when no version description provider is registered, which leads
        // to the single v1 endpoint.
        var apiVersioningProvider = withApiVersioning ? app.ApplicationServices.GetService<IApiVersionDescriptionProvider>() : null;
        // Throws if ConfigureCustomSwagger was never called, because the config singleton is
        // registered only there.
        var swaggerConfig = app.ApplicationServices.GetRequiredService<SwaggerConfig>();
        
        app.UseSwagger();

        app.UseSwaggerUI(options =>
        {
            SetOptionDetails(options);
            SetSwaggerEndpoint(options, swaggerConfig , apiVersioningProvider);
        });
        
        return app;
    }

    private static void SetOptionDetails(Swashbuckle.AspNetCore.SwaggerUI.SwaggerUIOptions options)
    {
        options.DefaultModelExpandDepth(2);
        options.DefaultModelRendering(Swashbuckle.AspNetCore.SwaggerUI.ModelRendering.Model);
        // A depth of -1 hides the models section at the bottom of the Swagger UI page.
        options.DefaultModelsExpandDepth(-1);
        options.DisplayOperationId();
        options.DisplayRequestDuration();
        options.DocExpansion(Swashbuckle.AspNetCore.SwaggerUI.DocExpansion.None);
        options.EnableDeepLinking();
        options.EnableFilter();
        options.MaxDisplayedTags(5);
        options.ShowExtensions();
        options.ShowCommonExtensions();
        options.EnableValidator();
    }

    private static void SetSwaggerEndpoint(
        Swashbuckle.AspNetCore.SwaggerUI.SwaggerUIOptions options,
        SwaggerConfig config,
        IApiVersionDescriptionProvider? provider = null)
    {
        if (provider is null)
        {
            // A blank or missing project name falls back to "1" as the UI label for the single
            // document.
            var projectName = string.IsNullOrWhiteSpace(config?.ProjectName)
                ? "1"
                : config.ProjectName;

            options.SwaggerEndpoint("/swagger/v1/swagger.json", projectName ?? "");
            return;
        }

        foreach (var description in provider.ApiVersionDescriptions)
        {
            var url = $"/swagger/{description.GroupName}/swagger.json";
            // For example, ProjectName "Api" and group "v1" give the label "Api V1". A null
            // ProjectName gives " V1".
            var name = config?.ProjectName + " " + description.GroupName.ToUpperInvariant();
            options.SwaggerEndpoint(url, name);
        }
    }
}
