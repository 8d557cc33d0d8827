/*
 * Maps a tax office record from JSON. TaxProvince is a plain string bound to its own key, and
 * LastUpdate falls back to DateTime.MinValue when the key is absent.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class TaxOfficeModel : IResponseModel
{
    [JsonPropertyName("Kod")]
    public string? Code { get; set; }

    [JsonPropertyName("Adi")]
    public string? Name { get; set; }

    [JsonPropertyName("Ili")]
    public string? TaxProvince { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime LastUpdate { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
