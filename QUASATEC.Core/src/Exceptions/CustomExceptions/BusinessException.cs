namespace QUASATEC.Core.Exceptions.CustomExceptions;

/// <summary>
/// Custom exception thrown when a business rule fails (400 Bad Request)
/// </summary>
public class BusinessException : Exception
{
    /// <summary>
    /// Without a message, clients receive this fixed message with status 400.
    /// </summary>
    public BusinessException() : base("İş kuralı ihlali. Lütfen işlemi tekrar kontrol edin.")
    {
    }

    /// <summary>
    /// Clients receive the given message with the same status code.
    /// </summary>
    public BusinessException(string message) : base(message)
    {
    }
}
