using QUASATEC.Core.Interfaces;

namespace QUASATEC.Core.Security.Entities
{
    /// <summary>
    /// Links a user to one operation claim.
    /// </summary>
    public class UserOperationClaim : IEntity
    {
        public UserOperationClaim()
        {
        }

        /// <summary>
        /// Also sets the key, so a caller can build a row with a known Id.
        /// </summary>
        public UserOperationClaim(int id, int userId, int operationClaimId)
        {
            Id = id;
            UserId = userId;
            OperationClaimId = operationClaimId;
        }

        public int Id { get; set; }
        public int UserId { get; set; }
        public int OperationClaimId { get; set; }
    }
}
