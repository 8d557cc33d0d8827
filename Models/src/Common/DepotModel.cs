/*
 * Maps a depot record from JSON: an integer number, a name, two byte-sized codes and two dates,
 * each bound to the service's key.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class DepotModel : IResponseModel
{
    [JsonPropertyName("DepoNo")]
    public int No { get; set; }

    [JsonPropertyName("DepoAdi")]
    public string? Name { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime LastUpdate { get; set; }

    [JsonPropertyName("DepoTipi")]
    public byte Type { get; set; }

    [JsonPropertyName("EksiyeDusenStokUyariTipi")]
    public byte NegativeStockWarningType { get; set; }

    /// <summary>
    /// LockDate is non-nullable, so a missing key leaves it at DateTime.MinValue. A JSON null here
    /// makes deserialization fail.
    /// </summary>
    [JsonPropertyName("KilitTarihi")]
    public DateTime LockDate { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
