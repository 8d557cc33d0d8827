/*
 * Serialized JWT returned to the caller together with its expiry time.
 */
namespace QUASATEC.Core.Security.JWT
{
    public class AccessToken
    {
        public string Token { get; set; }
        public DateTime Expiration { get; set; }
    }
}
