/*
 * Pairs a security key with HMAC-SHA512 signing, which is how JwtHelper signs access tokens.
 */
using Microsoft.IdentityModel.Tokens;

namespace QUASATEC.Core.Security.Encryption;

public static class SigningCredentialsHelper
{
    public static SigningCredentials CreateSigningCredentials(SecurityKey securityKey)
    {
        return new SigningCredentials(securityKey, SecurityAlgorithms.HmacSha512Signature);
    }
}
