namespace QUASATEC.Core.Exceptions.CustomExceptions;

/// <summary>
/// Custom exception thrown when authentication fails (401 Unauthorized)
/// </summary>
public class AuthenticationException : Exception
{
    /// <summary>
    /// Without a message, clients receive this fixed message with status 401.
    /// </summary>
    public AuthenticationException() : base("Kimlik doğrulama başarısız. Kullanıcı adı veya şifre hatalı.")
    {
    }

    /// <summary>
    /// Clients receive the given message with the same status code.
    /// </summary>
    public AuthenticationException(string message) : base(message)
    {
    }
}
