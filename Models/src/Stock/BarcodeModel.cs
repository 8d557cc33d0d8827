/*
 * Response row for one barcode of a stock, with its content and type codes, unit reference, size
 * and color breakdowns, sent flag and last update.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Stock;
public sealed class BarcodeModel : IResponseModel
{
    [JsonPropertyName("StokKodu")]
    public string
        StockCode
    { get; set; }

    [JsonPropertyName("Barkod")]
    public string
        Barcode
    { get; set; }

    /// <summary>
    /// BarcodeContent, BarcodeType, UnitPntr, IsSent and LastUpdate are non-nullable, so a JSON
    /// null in any of them makes deserialization throw.
    /// </summary>
    [JsonPropertyName("BarkodIcerigi")]
    public byte
        BarcodeContent
    { get; set; }

    [JsonPropertyName("BarkodTipi")]
    public byte
        BarcodeType
    { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime
        LastUpdate
    { get; set; }

    [JsonPropertyName("BedenKirilimi")]
    public string
        SizeBreakdown
    { get; set; }

    [JsonPropertyName("RenkKirilimi")]
    public string
        ColorBreakdown
    { get; set; }

    [JsonPropertyName("BirimPntr")]
    public byte
        UnitPntr
    { get; set; }

    [JsonPropertyName("Gonderildi")]
    public bool
        IsSent
    { get; set; }

    [JsonPropertyName("UniqueId")]
    public string
        UniqueId
    { get; set; }
}
