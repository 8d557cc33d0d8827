namespace QUASATEC.Core.Security.JWT
{
    /// <summary>
    /// Bound from the "TokenOptions" configuration section. AccessTokenExpiration is in minutes and
    /// RefreshTokenTTL in days. SecurityKey signs with HMAC-SHA512, so it needs at least 64 bytes.
    /// </summary>
    public class TokenOptions
    {
        public string Audience { get; set; }
        public string Issuer { get; set; }
        public int AccessTokenExpiration { get; set; }
        public string SecurityKey { get; set; }
        public int RefreshTokenTTL { get; set; }
    }
}
