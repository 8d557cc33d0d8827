namespace QUASATEC.Core.Security.Enums;

/// <summary>
/// Second factor a user signs in with, if any.
/// </summary>
public enum AuthenticatorType
{
    None = 0,
    Email = 1,
    Otp = 2
}
