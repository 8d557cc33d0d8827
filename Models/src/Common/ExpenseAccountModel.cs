/*
 * Maps an expense account record from JSON, binding English property names to the service's keys.
 * Codes and text are nullable strings.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class ExpenseAccountModel : IResponseModel
{
    [JsonPropertyName("MasrafKodu")]
    public string? Code { get; set; }

    [JsonPropertyName("GrupKodu")]
    public string? GroupCode { get; set; }

    [JsonPropertyName("Aciklama")]
    public string? Description { get; set; }

    /// <summary>
    /// TaxPntr and CurrencyType arrive as bytes, so a value above 255 makes deserialization throw.
    /// </summary>
    [JsonPropertyName("VergiPntr")]
    public byte TaxPntr { get; set; }

    [JsonPropertyName("DovizTipi")]
    public byte CurrencyType { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime LastUpdate { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
