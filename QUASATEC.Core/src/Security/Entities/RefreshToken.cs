using QUASATEC.Core.Interfaces;

namespace QUASATEC.Core.Security.Entities
{
    /// <summary>
    /// A refresh token issued to a user. Revoked is set when it is revoked or replaced; the IP
    /// addresses and reasons are kept for auditing.
    /// </summary>
    public class RefreshToken : IEntity
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Token { get; set; }
        public DateTime Expires { get; set; }
        public DateTime Created { get; set; }
        public string CreatedByIp { get; set; }
        public DateTime? Revoked { get; set; }
        public string? RevokedByIp { get; set; }
        public string? ReplacedByToken { get; set; }
        public string? ReasonRevoked { get; set; }
    }
}
