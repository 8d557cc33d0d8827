using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace QUASATEC.Core.Swagger.OperationFilters;

/// <summary>
/// Adds one required string header to every operation; the value is shown as its description.
/// </summary>
public class AddRequiredHeaderParameter : IOperationFilter
{
    private readonly string _key;
    private readonly string _value;

    public AddRequiredHeaderParameter(string key, string value)
    {
        _key = key;
        _value = value;
    }

    public void Apply(OpenApiOperation operation, OperationFilterContext context)
    {
        operation.Parameters ??= new List<OpenApiParameter>();
        if (operation.Parameters.Any(p => p.In == ParameterLocation.Header && string.Equals(p.Name, _key, StringComparison.OrdinalIgnoreCase)))
            return;

        operation.Parameters.Add(new OpenApiParameter
        {
            Name = _key,
            In = ParameterLocation.Header,
            Required = true,
            Description = _value,
            Schema = new OpenApiSchema { Type = "string" }
        });
    }
}
