/*
 * Price query whose defaults send depot 0, unit reference 1 and payment plan 0 unless the caller
 * changes them, while ListNo starts null.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Price;
public sealed class SalePriceRequestModel : IRequestModel
{
    [JsonPropertyName("StokKodu")]
    public string
        StockCode
    { get; set; }

    [JsonPropertyName("ListeNo")]
    public int?
        ListNo
    { get; set; }

    [JsonPropertyName("DepoNo")]
    public int?
        DepotNo
    { get; set; } = 0;

    [JsonPropertyName("BirimPntr")]
    public byte?
        UnitPntr
    { get; set; } = 1;

    [JsonPropertyName("OdemePlani")]
    public byte?
        PaymentPlan
    { get; set; } = 0;
}
