namespace QUASATEC.Core.Exceptions.CustomExceptions;

/// <summary>
/// Custom exception thrown when an external API call fails (400 Bad Request)
/// </summary>
public class ExternalApiException : Exception
{
    /// <summary>
    /// Without a message, clients receive this fixed message with status 400.
    /// </summary>
    public ExternalApiException() : base("External API çağrısı başarısız. Lütfen daha sonra tekrar deneyin.")
    {
    }

    /// <summary>
    /// Clients receive the given message with the same status code.
    /// </summary>
    public ExternalApiException(string message) : base(message)
    {
    }
}
