using Asp.Versioning.ApiExplorer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.OpenApi.Models;
using QUASATEC.Core.Swagger.Configs;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace QUASATEC.Core.Swagger.Configuration;

/// <summary>
/// Creates one swagger document per API version group, named after the group ("v1"), matching the
/// endpoints UseCustomSwagger lists. Without API versioning a single "v1" document is made.
/// </summary>
public class ConfigureSwaggerOptions : IConfigureOptions<SwaggerGenOptions>
{
    private readonly IServiceProvider _serviceProvider;

    public ConfigureSwaggerOptions(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public void Configure(SwaggerGenOptions options)
    {
        var config = _serviceProvider.GetService<SwaggerConfig>();
        var provider = _serviceProvider.GetService<IApiVersionDescriptionProvider>();

        if (provider is null)
        {
            options.SwaggerDoc("v1", new OpenApiInfo { Title = config?.ProjectName, Version = "1" });
            return;
        }

        foreach (var description in provider.ApiVersionDescriptions)
        {
            options.SwaggerDoc(description.GroupName, new OpenApiInfo
            {
                Title = config?.ProjectName,
                Version = description.ApiVersion.ToString(),
                Description = description.IsDeprecated ? "Bu API sürümü kullanımdan kaldırılmıştır." : null
            });
        }
    }
}
