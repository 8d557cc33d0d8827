/*
 * Maps a district record from JSON. CityCode is only a string code, not a linked city object, so
 * resolving it is up to the caller.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class DistrictModel : IResponseModel
{
    [JsonPropertyName("Kod")]
    public string? Code { get; set; }

    [JsonPropertyName("Adi")]
    public string? Name { get; set; }

    [JsonPropertyName("IlKodu")]
    public string? CityCode { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime LastUpdate { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
