namespace QUASATEC.Core.Exceptions.CustomExceptions;

/// <summary>
/// Custom exception thrown when input validation fails (400 Bad Request)
/// </summary>
public class ValidationException : Exception
{
    /// <summary>
    /// The only constructor. Clients receive this fixed message with status 400.
    /// </summary>
    public ValidationException() : base("Doğrulama hatası. Lütfen giriş verilerini kontrol edin.")
    {
    }
}
