using QUASATEC.Core.Swagger.ProduceResponseType;

namespace QUASATEC.Core.Swagger.Configs;

/// <summary>
/// Filled by the ConfigureCustomSwagger callback. Headers adds one required request header per
/// entry (key = header name, value = its description).
/// </summary>
public class SwaggerConfig
{
    public string ProjectName { get; set; }
    public bool EnabledJsonIgnoreFilter { get; set; }
    public BearerConfig BearerConfig { get; set; }
    public IDictionary<string, string> Headers { get; set; }
    public ResponseTypeModelProviderConfig ResponseTypeModelProviderConfig { get; set; }
}
