namespace QUASATEC.Core.Swagger.Configs;

/// <summary>
/// HeaderKey is both the security scheme id and the HTTP auth scheme, so it must be "bearer".
/// </summary>
public class BearerConfig
{
    public string HeaderKey { get; set; } = "bearer";
    public string BearerDescription { get; set; }
}
