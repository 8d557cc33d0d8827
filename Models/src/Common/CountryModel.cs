/*
 * Maps a country record from JSON, binding each English-named property to the service's key. The
 * codes and names are nullable strings, so keys that are absent leave them null.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class CountryModel : IResponseModel
{
    [JsonPropertyName("Kod")]
    public string? Code { get; set; }

    [JsonPropertyName("TelefonKodu")]
    public string? PhoneCode { get; set; }

    [JsonPropertyName("Adi")]
    public string? Name { get; set; }

    [JsonPropertyName("IngAdi")]
    public string? EngName { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime LastUpdate { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
