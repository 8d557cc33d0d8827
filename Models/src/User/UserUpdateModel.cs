using Models.Abstract;

namespace Models.Models.User;
/// <summary>
/// Kullanıcı güncellerken kullanılacak modeldir.
/// </summary>
public sealed class UserUpdateModel : IRequestModel
{
    /// <summary>
    /// Kullanıcının Id'si.
    /// </summary>
    public int
        Id
    { get; set; }

    /// <summary>
    /// Kullanıcının adı.
    /// </summary>
    public string
        FirstName
    { get; set; }

    /// <summary>
    /// Kullanıcının soyadı.
    /// </summary>
    public string
        LastName
    { get; set; }

    /// <summary>
    /// Kullanıcının şubesi.
    /// </summary>
    public int
        DorlariaDepotNo
    { get; set; }

    /// <summary>
    /// Kullanıcının Id'si.
    /// </summary>
    public short
        DorlariaUserNo
    { get; set; }

    /// <summary>
    /// Kullanıcının kasa kodu.
    /// </summary>
    public string
        DorlariaCurrentCode
    { get; set; }

    /// <summary>
    /// Kullanıcının giriş ekranında yazacağı adı.
    /// </summary>
    public string
        UserName
    { get; set; }
}
