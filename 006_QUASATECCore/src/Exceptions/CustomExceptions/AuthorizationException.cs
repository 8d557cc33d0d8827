namespace QUASATEC.Core.Exceptions.CustomExceptions;

/// <summary>
/// Custom exception thrown when the user is not authorized to access a resource (403 Forbidden)
/// </summary>
public class AuthorizationException : Exception
{
    /// <summary>
    /// The only constructor. Clients receive this fixed message with status 403.
    /// </summary>
    public AuthorizationException() : base("Bu işlemi gerçekleştirmek için yetkiniz bulunmamaktadır.")
    {
    }
}
