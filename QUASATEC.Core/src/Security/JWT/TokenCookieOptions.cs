/*
 * Configurable names of the cookies holding the access and refresh tokens.
 */
using Microsoft.AspNetCore.Http;

namespace QUASATEC.Core.Security.JWT
{
    public class TokenCookieOptions
    {
        public string AccessTokenCookieName { get; set; }
        public string RefreshTokenCookieName { get; set; }
    }
}
