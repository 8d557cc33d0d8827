namespace Business.ExternalApi;

/// <summary>
/// Marker for the clients of services outside the application (licence, time).
/// </summary>
public interface IExternalApi
{
}
