using QUASATEC.Core.Interfaces;

namespace QUASATEC.Core.Security.Entities
{
    /// <summary>
    /// A named permission. ParentId groups a claim under another one; 0 means it has no parent.
    /// </summary>
    public class OperationClaim : IEntity
    {
        public OperationClaim()
        {
        }

        public OperationClaim(int id, string name, string? description = null, int parentId = 0)
        {
            Id = id;
            Name = name;
            Description = description;
            ParentId = parentId;
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string? Description { get; set; }
        public int ParentId { get; set; }
    }
}
