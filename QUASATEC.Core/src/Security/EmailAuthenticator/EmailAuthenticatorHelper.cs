/*
 * Produces random email activation values from a cryptographic generator, returned as completed
 * tasks.
 */
using System.Security.Cryptography;

namespace QUASATEC.Core.Security.EmailAuthenticator;

public class EmailAuthenticatorHelper : IEmailAuthenticatorHelper
{
    public Task<string> CreateEmailActivationKey()
    {
        // 64 random bytes encode to an 88-character Base64 key.
        var key = Convert.ToBase64String(RandomNumberGenerator.GetBytes(64));
        return Task.FromResult(key);
    }

    public Task<string> CreateEmailActivationCode()
    {
        // Draws 0 to 999999 and left-pads to six digits, e.g. 4217 becomes 004217.
        var code = RandomNumberGenerator.GetInt32(Convert.ToInt32(Math.Pow(10, 6))).ToString().PadLeft(6, '0');
        return Task.FromResult(code);
    }
}
