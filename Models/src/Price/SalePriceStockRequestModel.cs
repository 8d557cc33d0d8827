/*
 * Request filter of stock code, optional list number and depot number; DepotNo is sent as 0 unless
 * the caller sets it, ListNo as null.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Price;
public sealed class SalePriceStockRequestModel : IModel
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
}
