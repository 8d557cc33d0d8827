/*
 * Maps a project record from JSON, binding each property to the service's key. Besides its own
 * code, a project carries the codes of related records, such as a parent project, a current
 * account and a responsibility center. These are plain strings, not nested objects.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class ProjectModel : IResponseModel
{
    [JsonPropertyName("ProjeKodu")]
    public string? Code { get; set; }

    [JsonPropertyName("ProjeAdi")]
    public string? Name { get; set; }

    [JsonPropertyName("CariKodu")]
    public string? CurrentAccountCode { get; set; }

    [JsonPropertyName("SorMerKodu")]
    public string? ResponsibilityCenterCode { get; set; }

    [JsonPropertyName("BolgeKodu")]
    public string? RegionCode { get; set; }

    [JsonPropertyName("SektorKodu")]
    public string? SectorCode { get; set; }

    [JsonPropertyName("GrupKodu")]
    public string? GroupCode { get; set; }

    /// <summary>
    /// Status is a byte, so a JSON value outside 0 to 255 makes deserialization fail.
    /// </summary>
    [JsonPropertyName("Durumu")]
    public byte Status { get; set; }

    [JsonPropertyName("Aciklama")]
    public string? Description { get; set; }

    [JsonPropertyName("AnaProjeKodu")]
    public string? MainProjectCode { get; set; }

    /// <summary>
    /// PlannedTime is a whole int. A fractional JSON number here makes deserialization fail.
    /// </summary>
    [JsonPropertyName("PlanlananSure")]
    public int PlannedTime { get; set; }

    /// <summary>
    /// All four planned and actual dates are non-nullable. An absent key yields DateTime.MinValue
    /// rather than null, and a JSON null throws instead.
    /// </summary>
    [JsonPropertyName("PlanlananBaslangicTarihi")]
    public DateTime PlannedStartDate { get; set; }

    [JsonPropertyName("PlanlananBitisTarihi")]
    public DateTime PlannedEndDate { get; set; }

    [JsonPropertyName("GerceklesenBaslangicTarihi")]
    public DateTime RealStartDate { get; set; }

    [JsonPropertyName("GerceklesenBitisTarihi")]
    public DateTime RealEndDate { get; set; }

    [JsonPropertyName("BaslangicGecikmeSebebi")]
    public string? StartDelayReason { get; set; }

    [JsonPropertyName("BitisGecikmeSebebi")]
    public string? EndDelayReason { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime LastUpdate { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
