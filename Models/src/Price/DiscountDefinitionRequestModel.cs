using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Price;
/// <summary>
/// İskonto tanımlarını filtrelemek için kullanılacak modeldir.
/// </summary>
public sealed class DiscountDefinitionRequestModel : IRequestModel
{
    /// <summary>
    /// Stok kodu sorgusu için kullanılacak.
    /// </summary>
    [JsonPropertyName("StokIskontoKodu")]
    public string
        StockDiscountCode
    { get; set; } = string.Empty;

    /// <summary>
    /// Cari kodu sorgusu için kullanılacak.
    /// </summary>
    [JsonPropertyName("CariIskontoKodu")]
    public string
        CurrentAccountDiscountCode
    { get; set; } = string.Empty;

    /// <summary>
    /// Ödeme planı sorgusu için kullanılacak.
    /// </summary>
    [JsonPropertyName("OdemePlani")]
    public byte
        PaymentPlan
    { get; set; } = 0;
}
