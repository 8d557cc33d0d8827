namespace QUASATEC.Core.Security.EmailAuthenticator;

/// <summary>
/// The key and the code are produced separately, both as strings and asynchronously.
/// </summary>
public interface IEmailAuthenticatorHelper
{
    Task<string> CreateEmailActivationKey();
    Task<string> CreateEmailActivationCode();
}
