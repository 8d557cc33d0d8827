/*
 * Carries a flattened user row for listings, including the names of its user type and company.
 */
namespace Models.Models.User;

public record UserListModel
{
    /// <summary>
    /// Id is the only non-nullable number here, so every listed user has one.
    /// </summary>
    public int Id { get; set; }
    public string? Name { get; set; }
    public string? LastName { get; set; }
    public string? Email { get; set; }
    public string? UserTypeId { get; set; }
    public string? UserTypeName { get; set; }
    /// <summary>
    /// Nullable because a user may have no company.
    /// </summary>
    public int? CompanyId { get; set; }
    public string? CompanyName { get; set; }
    /// <summary>
    /// Active/passive flag; the passive listing and the passive and active actions work on this
    /// state.
    /// </summary>
    public bool Status { get; set; }
}
