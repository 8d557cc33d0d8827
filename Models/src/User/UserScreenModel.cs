using Models.Abstract;

namespace Models.Models.User;
/// <summary>
/// Kullanıcıya ekran ataması yaparken kullanılacak modeldir.
/// </summary>
public sealed class UserScreenModel : IRequestModel
{
    /// <summary>
    /// Kullanıcının Id'si.
    /// </summary>
    public int
        Id
    { get; set; }

    /// <summary>
    /// Kullanıcıya atanan ekranların Id'lerinin tutulduğu liste.
    /// </summary>
    public IList<int>
        Screens
    { get; set; }
}
