using System.Reflection;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace QUASATEC.Core.Swagger.OperationFilters;

/// <summary>
/// Removes query and form parameters that come from properties marked JsonIgnore (System.Text.Json
/// or Newtonsoft) on an action's model types, so they are not shown as inputs.
/// </summary>
public class JsonIgnoreOperationFilter : IOperationFilter
{
    public void Apply(OpenApiOperation operation, OperationFilterContext context)
    {
        if (operation.Parameters is null || operation.Parameters.Count == 0)
            return;

        var ignoredNames = context.ApiDescription.ParameterDescriptions
            .Where(p => p.ModelMetadata?.ContainerType != null && p.ModelMetadata.PropertyName != null)
            .Where(p => IsJsonIgnored(p.ModelMetadata.ContainerType!.GetProperty(p.ModelMetadata.PropertyName!)))
            .Select(p => p.Name)
            .ToHashSet(StringComparer.OrdinalIgnoreCase);

        if (ignoredNames.Count == 0)
            return;

        foreach (var parameter in operation.Parameters.Where(p => ignoredNames.Contains(p.Name)).ToList())
            operation.Parameters.Remove(parameter);
    }

    private static bool IsJsonIgnored(PropertyInfo property)
    {
        return property != null &&
               (property.GetCustomAttribute<System.Text.Json.Serialization.JsonIgnoreAttribute>() != null ||
                property.GetCustomAttribute<Newtonsoft.Json.JsonIgnoreAttribute>() != null);
    }
}
