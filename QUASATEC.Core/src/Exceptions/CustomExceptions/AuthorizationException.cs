namespace QUASATEC.Core.Exceptions.CustomExceptions;

/// <summary>
/// Custom exception thrown when the user is not authorized to access a resource (403 Forbidden)
/// </summary>
public class AuthorizationException : Exception
{
    /// <summary>
    /// Without a message, clients receive this fixed message with status 403.
    /// </summary>
    public AuthorizationException() : base("Bu işlemi gerçekleştirmek için yetkiniz bulunmamaktadır.")
    {
    }

    /// <summary>
    /// Clients receive the given message with the same status code.
    /// </summary>
    public AuthorizationException(string message) : base(message)
    {
    }
}
