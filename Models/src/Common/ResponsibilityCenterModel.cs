/*
 * Maps a responsibility center record from JSON: a code, a description, the last update time and a
 * unique id, each bound to the service's key.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class ResponsibilityCenterModel : IResponseModel
{
    [JsonPropertyName("SorumlulukMerKodu")]
    public string? Code { get; set; }

    [JsonPropertyName("Aciklama")]
    public string? Description { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime LastUpdate { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
