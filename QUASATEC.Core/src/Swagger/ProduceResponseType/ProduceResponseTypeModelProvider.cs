using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.AspNetCore.Mvc.ApplicationModels;

namespace QUASATEC.Core.Swagger.ProduceResponseType;

/// <summary>
/// Adds a ProducesResponseType filter for each configured status code to every controller action
/// that has none for that code, so the API explorer documents the shared error bodies.
/// </summary>
public class ProduceResponseTypeModelProvider : IApplicationModelProvider
{
    private readonly ResponseTypeModelProviderConfig _config;

    public ProduceResponseTypeModelProvider(ResponseTypeModelProviderConfig config)
    {
        _config = config;
    }

    // Runs after the default provider (order -1000), which has already read the attributes.
    public int Order => 3;

    public void OnProvidersExecuted(ApplicationModelProviderContext context)
    {
    }

    public void OnProvidersExecuting(ApplicationModelProviderContext context)
    {
        if (_config?.ResponseTypes is null || _config.ResponseTypes.Count == 0)
            return;

        foreach (var action in context.Result.Controllers.SelectMany(c => c.Actions))
        {
            var declared = action.Filters.OfType<IApiResponseMetadataProvider>()
                .Concat(action.Controller.Filters.OfType<IApiResponseMetadataProvider>())
                .Select(x => x.StatusCode)
                .ToHashSet();

            foreach (var responseType in _config.ResponseTypes)
            {
                if (!declared.Contains(responseType.Key))
                    action.Filters.Add(new ProducesResponseTypeAttribute(responseType.Value, responseType.Key));
            }
        }
    }
}
