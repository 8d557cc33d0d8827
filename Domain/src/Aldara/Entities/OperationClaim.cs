/*
 * Extends the core OperationClaim with the users holding it. Both constructors start that list
 * empty, so links can be added without a null check.
 */
namespace Domain.Aldara.Entities
{
    public class OperationClaim : QUASATEC.Core.Security.Entities.OperationClaim
    {
        public virtual ICollection<UserOperationClaim> UserOperationClaims { get; set; }

        public OperationClaim() : base()
        {
            UserOperationClaims = new List<UserOperationClaim>();
        }

        public OperationClaim(int id, string name, string? description = null, int parentId = 0) : base(id, name, description, parentId)
        {
            UserOperationClaims = new List<UserOperationClaim>();
        }
    }
}
