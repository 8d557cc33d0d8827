/*
 * Replaces the allowed-values list in the OpenAPI schema of each enum type with one "Name =
 * number" string per member. For example, a member Active whose value is 1 is listed as "Active =
 * 1".
 */
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace QUASATEC.Core.Swagger.SchemaFilter;

public class EnumSchemaFilter : ISchemaFilter
{
    public void Apply(OpenApiSchema schema, SchemaFilterContext context)
    {
        if (!context.Type.IsEnum)
            return;

        schema.Enum.Clear();

        var enumValues = Enum.GetValues(context.Type)
            .Cast<Enum>()
            .Select(e => new
            {
                Name = e.ToString(),
                Value = Convert.ToInt32(e)
            });

        foreach (var enumValue in enumValues)
        {
            // Convert.ToInt32 throws OverflowException for a member whose underlying value does
            // not fit in an int.
            schema.Enum.Add(new OpenApiString($"{enumValue.Name} = {enumValue.Value}"));
        }
    }
}
