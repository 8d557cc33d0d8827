using Models.Abstract;

namespace Models.Models.User;
/// <summary>
/// Kullanıcı listeleme yaparken kullanılacak modeldır.
/// </summary>
public sealed class UserListModel : IResponseModel
{
    /// <summary>
    /// Kullanıcının Id'si.
    /// </summary>
    public int
        Id
    { get; set; }

    /// <summary>
    /// Kullanıcının giriş ekranında yazacağı adı.
    /// </summary>
    public string
        UserName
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
    /// Kullanıcının aktifliği.
    /// </summary>
    public bool
        IsActive
    { get; set; }

    /// <summary>
    /// FullName is computed and has no setter. It joins the two names with one space, so a missing
    /// last name still leaves a trailing space, e.g. "Ali ".
    /// </summary>
    public string
        FullName
        => FirstName + ' ' + LastName;
}
