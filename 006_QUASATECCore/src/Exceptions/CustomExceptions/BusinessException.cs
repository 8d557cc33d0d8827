namespace QUASATEC.Core.Exceptions.CustomExceptions;

/// <summary>
/// Custom exception thrown when a business rule fails (400 Bad Request)
/// </summary>
public class BusinessException : Exception
{
    /// <summary>
    /// The only constructor. Clients receive this fixed message with status 400.
    /// </summary>
    public BusinessException() : base("İş kuralı ihlali. Lütfen işlemi tekrar kontrol edin.")
    {
    }
}
