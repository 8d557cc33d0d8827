/*
 * Response row for one stock's sale price in a list; the nullable fields accept JSON null, while
 * LastUpdate is a plain DateTime and does not.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Price;
public sealed class SalePriceListModel : IResponseModel
{
    [JsonPropertyName("StokKodu")]
    public string
        StockCode
    { get; set; }

    [JsonPropertyName("ListeSiraNo")]
    public int?
        ListOrderNo
    { get; set; }

    [JsonPropertyName("DepoNo")]
    public int?
        DepotNo
    { get; set; }

    [JsonPropertyName("SatisFiyati")]
    public double?
        SalePrice
    { get; set; }

    [JsonPropertyName("DovizCinsi")]
    public byte?
        CurrencyType
    { get; set; }

    /// <summary>
    /// System.Text.Json throws a JsonException if this key holds null, because DateTime here is not
    /// nullable.
    /// </summary>
    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime
        LastUpdate
    { get; set; }

    [JsonPropertyName("StokIskontoKodu")]
    public string
        StockDiscountCode
    { get; set; }

    [JsonPropertyName("BirimPntr")]
    public byte?
        UnitPntr
    { get; set; }

    [JsonPropertyName("UniqueId")]
    public string
        UniqueId
    { get; set; }
}
