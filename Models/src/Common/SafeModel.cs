/*
 * Maps a safe record from JSON, binding its properties to the service's keys. SafeType is an int,
 * unlike the byte type codes in several sibling models.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class SafeModel : IResponseModel
{
    [JsonPropertyName("KasaKodu")]
    public string? Code { get; set; }

    [JsonPropertyName("Aciklama")]
    public string? Description { get; set; }

    [JsonPropertyName("KasaTipi")]
    public int SafeType { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime LastUpdate { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
