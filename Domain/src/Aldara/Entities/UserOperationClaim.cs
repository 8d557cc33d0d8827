/*
 * Joins a user to an operation claim. The ids live in the core base class that both constructors
 * forward to; this class adds the two navigations.
 */
namespace Domain.Aldara.Entities
{
    public class UserOperationClaim : QUASATEC.Core.Security.Entities.UserOperationClaim
    {
        //Navigation Properties
        public virtual User User { get; set; }
        public virtual OperationClaim OperationClaim { get; set; }

        public UserOperationClaim() : base()
        {
        }

        public UserOperationClaim(int id, int userId, int operationClaimId) :
            base(id, userId, operationClaimId)
        {
        }
    }
}
