namespace QUASATEC.Core.Swagger.ProduceResponseType;

/// <summary>
/// Response body type documented for each status code on every action that does not declare that
/// status code itself.
/// </summary>
public class ResponseTypeModelProviderConfig
{
    public IDictionary<int, Type> ResponseTypes { get; set; } = new Dictionary<int, Type>();
}
