/*
 * Request body for a receipt header whose Details list nests line items of
 * AddCollectionReceiptDetailModel; System.Text.Json writes each property under the key in its
 * attribute, so renaming a C# property leaves the wire format unchanged.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Payment;
public sealed class AddCollPayReceiptHeaderModel : IRequestModel
{
    [JsonPropertyName("FirmaNo")]
    public int
        CompanyNo
    { get; set; }

    [JsonPropertyName("SubeNo")]
    public int
        BranchNo
    { get; set; }

    [JsonPropertyName("KullaniciAdi")]
    public string
        UserName
    { get; set; }

    /// <summary>
    /// Date and CustomDocumentDate are non-nullable, so when left unset they are sent as
    /// DateTime.MinValue.
    /// </summary>
    [JsonPropertyName("Tarih")]
    public DateTime
        Date
    { get; set; }

    [JsonPropertyName("BelgeNo")]
    public string
        CustomDocumentNo
    { get; set; }

    [JsonPropertyName("BelgeTarihi")]
    public DateTime
        CustomDocumentDate
    { get; set; }

    [JsonPropertyName("CariKodu")]
    public string
        CurrentAccountCode
    { get; set; }

    [JsonPropertyName("EvrakSeri")]
    public string
        DocumentSerial
    { get; set; } = string.Empty;

    [JsonPropertyName("DovizCinsi")]
    public byte
        CurrencyCode
    { get; set; } = 0;

    /// <summary>
    /// Starts as an empty list so lines can be added without a null check; with no lines it
    /// serializes as an empty array.
    /// </summary>
    [JsonPropertyName("Detaylar")]
    public List<AddCollectionReceiptDetailModel>
        Details
    { get; set; } = new List<AddCollectionReceiptDetailModel>();
}
