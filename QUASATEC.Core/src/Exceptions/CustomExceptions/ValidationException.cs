namespace QUASATEC.Core.Exceptions.CustomExceptions;

/// <summary>
/// Custom exception thrown when input validation fails (400 Bad Request)
/// </summary>
public class ValidationException : Exception
{
    /// <summary>
    /// Without a message, clients receive this fixed message with status 400.
    /// </summary>
    public ValidationException() : base("Doğrulama hatası. Lütfen giriş verilerini kontrol edin.")
    {
    }

    /// <summary>
    /// Clients receive the given message with the same status code.
    /// </summary>
    public ValidationException(string message) : base(message)
    {
    }
}
