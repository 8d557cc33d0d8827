using Models.Abstract;

namespace Models.Models.User;
/// <summary>
/// Ekran listelerken kullanılacak modeldir.
/// </summary>
public sealed class ScreenListModel : IResponseModel
{
    /// <summary>
    /// Ekranın Id'si.
    /// </summary>
    public int
        Id
    { get; set; }

    /// <summary>
    /// Ekranın açıklaması.
    /// </summary>
    public string
        Description
    { get; set; }

    /// <summary>
    /// Ekranın ana ekran bilgisi.
    /// </summary>
    public int
        ParentId
    { get; set; }
}
