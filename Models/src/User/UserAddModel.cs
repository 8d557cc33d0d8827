using Models.Abstract;

namespace Models.Models.User;

/// <summary>
/// Kullanıcı eklerken kullanılacak modeldir.
/// </summary>
public sealed class UserAddModel : IRequestModel
{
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
    /// Kullanıcının giriş yaptığı şube bilgisi.
    /// </summary>
    public int
        DorlariaDepotNo
    { get; set; }

    /// <summary>
    /// Kullanıcının kendisinin Id'si.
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
    /// Kullanıcının giriş yaparkenki kullanıcı adı.
    /// </summary>
    public string
        UserName
    { get; set; }

    /// <summary>
    /// Kullanıcının şifresi.
    /// </summary>
    public string
        Password
    { get; set; }
}
