using Microsoft.AspNetCore.Authorization;
using Microsoft.OpenApi.Models;
using QUASATEC.Core.Swagger.Configs;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace QUASATEC.Core.Swagger.OperationFilters;

/// <summary>
/// Marks every operation, except those allowing anonymous access, as needing the bearer scheme, so
/// the UI sends the token it was given.
/// </summary>
public class AuthenticationRequirements : IOperationFilter
{
    private readonly BearerConfig _bearerConfig;

    public AuthenticationRequirements(BearerConfig bearerConfig)
    {
        _bearerConfig = bearerConfig;
    }

    public void Apply(OpenApiOperation operation, OperationFilterContext context)
    {
        var allowAnonymous = context.MethodInfo.GetCustomAttributes(true).OfType<IAllowAnonymous>().Any() ||
                             (context.MethodInfo.DeclaringType?.GetCustomAttributes(true).OfType<IAllowAnonymous>().Any() ?? false);
        if (allowAnonymous)
            return;

        operation.Security ??= new List<OpenApiSecurityRequirement>();
        operation.Security.Add(new OpenApiSecurityRequirement
        {
            {
                new OpenApiSecurityScheme
                {
                    Reference = new OpenApiReference { Type = ReferenceType.SecurityScheme, Id = _bearerConfig.HeaderKey }
                },
                Array.Empty<string>()
            }
        });
    }
}
