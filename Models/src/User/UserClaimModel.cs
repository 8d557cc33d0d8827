using Models.Abstract;

namespace Models.Models.User;
/// <summary>
/// Kullanıcıya rol ataması yapılırken kullanılacak model.
/// </summary>
public sealed class UserClaimModel : IRequestModel
{
    /// <summary>
    /// Kullanıcının Id'si.
    /// </summary>
    public int
        Id
    { get; set; }

    /// <summary>
    /// Kullanıcıya atanan Rollerin isiminin tutulduğu liste.
    /// </summary>
    public IList<string>
        Roles
    { get; set; }
}
