/*
 * Request body for creating a stock with code, name, first unit and tax references; Unit1Factor is
 * sent as 1 unless set.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Stock;
public sealed class StockAddModel : IRequestModel
{
    [JsonPropertyName("KullaniciAdi")]
    public string
        UserName
    { get; set; }

    [JsonPropertyName("StokKodu")]
    public string
        Code
    { get; set; }

    /// <summary>
    /// This key contains the character İ and is matched exactly as written, so it is a different
    /// key from the StokIsmi key that StockModel reads.
    /// </summary>
    [JsonPropertyName("Stokİsmi")]
    public string
        Name
    { get; set; }

    [JsonPropertyName("Birim1Adi")]
    public string
        Unit1Name
    { get; set; }

    [JsonPropertyName("ToptanVergiPntr")]
    public byte
        WholesaleTaxPntr
    { get; set; }

    [JsonPropertyName("PerakendeVergiPntr")]
    public byte
        RetailTaxPntr
    { get; set; }

    [JsonPropertyName("Birim1Katsayi")]
    public byte
        Unit1Factor
    { get; set; } = 1;
}
