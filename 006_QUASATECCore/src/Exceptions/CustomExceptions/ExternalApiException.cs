namespace QUASATEC.Core.Exceptions.CustomExceptions;

/// <summary>
/// Custom exception thrown when an external API call fails (400 Bad Request)
/// </summary>
public class ExternalApiException : Exception
{
    /// <summary>
    /// The only constructor. Clients receive this fixed message with status 400.
    /// </summary>
    public ExternalApiException() : base("External API çağrısı başarısız. Lütfen daha sonra tekrar deneyin.")
    {
    }
}
