/*
 * User entity holding login name, salted password hash, an active flag and a
 * forced-password-change flag. The parameterless constructor leaves defaults, and the full one
 * sets every property.
 */
using QUASATEC.Core.Interfaces;

namespace QUASATEC.Core.Security.Entities
{
    public class User : IEntity
    {
        public User()
        {
        }

        public User(int id, string userName, byte[] passwordSalt, byte[] passwordHash, bool mustPasswordChange,
            DateTime createDate, bool isActive)
        {
            Id = id;
            CreateDate = createDate;
            IsActive = isActive;
            UserName = userName;
            PasswordSalt = passwordSalt;
            PasswordHash = passwordHash;
            MustPasswordChange = mustPasswordChange;
        }

        public int Id { get; set; }
        public DateTime CreateDate { get; set; }
        public bool IsActive { get; set; }
        public string? UserName { get; set; }
        /// <summary>
        /// HashingHelper keeps the HMAC key here, and PasswordHash is that HMAC over the UTF-8
        /// password, so both must be replaced together.
        /// </summary>
        public byte[]? PasswordSalt { get; set; }
        public byte[]? PasswordHash { get; set; }
        /// <summary>
        /// JwtHelper copies this into each issued token as a claim.
        /// </summary>
        public bool MustPasswordChange { get; set; }
    }
}
