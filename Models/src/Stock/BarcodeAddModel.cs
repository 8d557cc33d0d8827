using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Stock;
/// <summary>
/// Request body for adding a barcode. Only the attribute names reach the ERP.
/// </summary>
public sealed class BarcodeAddModel : IRequestModel
{
    [JsonPropertyName("StokKodu")]
    public string
        StockCode
    { get; set; }

    [JsonPropertyName("Barkod")]
    public string
        Barcode
    { get; set; }

    [JsonPropertyName("BarkodIcerigi")]
    public byte
        BarcodeContent
    { get; set; }

    [JsonPropertyName("BarkodTipi")]
    public byte
        BarcodeType
    { get; set; }

    [JsonPropertyName("BirimPntr")]
    public byte
        UnitPntr
    { get; set; }
}
