/*
 * Carries one role entry, its id and name, as returned to callers when roles are listed.
 */
namespace Models.Models.User;

public record OperationClaimListModel
{
    /// <summary>
    /// Nullable, so an entry may come back without an id.
    /// </summary>
    public int? Id { get; set; }
    public string? Name { get; set; }
}
