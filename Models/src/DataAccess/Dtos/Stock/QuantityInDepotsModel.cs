/*
 * Carries one depot's stock quantity row (depot number and name, a unit reference and its name,
 * and the quantity), each read from or written under the JSON key in its attribute.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace DataAccess.Dtos.Stock;

public class QuantityInDepotsModel : IModel
{
    [JsonPropertyName("DepoNo")]
    public int DepotNo { get; set; }
    [JsonPropertyName("DepoAdi")]
    public string DepotName { get; set; }
    [JsonPropertyName("BirimPntr")]
    public byte UnitPntr { get; set; }
    [JsonPropertyName("Birim")]
    public string Unit { get; set; }
    [JsonPropertyName("Miktar")]
    public double Quantity { get; set; }
}
