/*
 * Wraps the UTF-8 bytes of a secret string as a symmetric key for token signing.
 */
using Microsoft.IdentityModel.Tokens;
using System.Text;

namespace QUASATEC.Core.Security.Encryption;

public static class SecurityKeyHelper
{
    public static SecurityKey CreateSecurityKey(string securityKey)
    {
        return new SymmetricSecurityKey(Encoding.UTF8.GetBytes(securityKey));
    }
}
