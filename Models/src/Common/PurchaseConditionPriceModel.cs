/*
 * Pairs a request that carries a stock code with a response that carries its purchase condition
 * price as a double.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class PurchaseConditionPriceRequestModel : IRequestModel
{
    [JsonPropertyName("Stokkodu")]
    public string StockCode { get; set; } = string.Empty;
}

public class PurchaseConditionPriceResponseModel : IResponseModel
{
    [JsonPropertyName("SatinAlmaSartiFiyati")]
    public double Price { get; set; } = 0;
}
