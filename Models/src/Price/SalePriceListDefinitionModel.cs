using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Price;
/// <summary>
/// Fiyat listesi tanımlarını dönecek modeldir.
/// </summary>
public sealed class SalePriceListDefinitionModel : IResponseModel
{
    /// <summary>
    /// Fiyat listelerin sıralarını tutar.
    /// </summary>
    [JsonPropertyName("SiraNo")]
    public int
        OrderNo
    { get; set; }

    /// <summary>
    /// Fiyatın açıklaması.
    /// </summary>
    [JsonPropertyName("Aciklama")]
    public string
        Description
    { get; set; }

    /// <summary>
    /// Fiyatın vergileriyle girilip girilmediğinin bilgisi.
    /// </summary>
    [JsonPropertyName("VergiDahil")]
    public bool
        TaxIncluded
    { get; set; }

    /// <summary>
    /// Fiyatın geçerlilik süresinin başlangıcı.
    /// </summary>
    [JsonPropertyName("BaslangicTarihi")]
    public DateTime
        StartDate
    { get; set; }

    /// <summary>
    /// Fiyatın geçerlilik süresinin bitişi.
    /// </summary>
    [JsonPropertyName("BitisTarihi")]
    public DateTime
        EndDate
    { get; set; }

    /// <summary>
    /// Satış fiyatının yerine başka bir fiyat veya maliyetin harcanmasını sağlar.
    /// </summary>
    [JsonPropertyName("YerineUygulanacakFiyat")]
    public int
        ApplyPriceInstead
    { get; set; }

    /// <summary>
    /// En son satış fiyatında yapılan güncellemenin tarihi.
    /// </summary>
    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime
        LastUpdate
    { get; set; }

    /// <summary>
    /// StartDate, EndDate and LastUpdate are not nullable, so a missing date reads as
    /// DateTime.MinValue. ApplyPriceInstead is kept as the ERP's integer.
    /// </summary>
    [JsonPropertyName("UniqueId")]
    public string
        UniqueId
    { get; set; }
}
