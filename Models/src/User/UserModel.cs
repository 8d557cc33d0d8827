using Models.Abstract;

namespace Models.Models.User;
/// <summary>
/// Kullanıcı veri tabanına kayıt ve listeleme yaparken kullanılacak modeldir.
/// </summary>
public class UserModel : IResponseModel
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
    /// Kullanıcının Rollerinin bulunduğu liste.
    /// </summary>
    public IList<string>
        OperationClaims
    { get; set; }

    /// <summary>
    /// Kullanıcının yetkisi olan ekranlar.
    /// </summary>
    public IList<int>
        Screens
    { get; set; }

    /// <summary>
    /// FullName is computed from FirstName and LastName with one space between them. It is virtual
    /// so derived models can change the format. System.Text.Json writes it out, but a get-only
    /// property is not set when reading JSON.
    /// </summary>
    public virtual string
        FullName
        => FirstName + ' ' + LastName;
}
