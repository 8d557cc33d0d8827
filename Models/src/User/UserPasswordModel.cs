using Models.Abstract;
namespace Models.Models.User;

/// <summary>
/// Kullanıcı güncellerken şifresini değiştirmek için kullanılacak modeldir.
/// </summary>
public sealed class UserPasswordModel : IRequestModel
{
    /// <summary>
    /// Kullanıcının Id'si.
    /// </summary>
    public int
        Id
    { get; set; }

    /// <summary>
    /// Kullanıcının şifresi.
    /// </summary>
    public string
        Password
    { get; set; }
}
