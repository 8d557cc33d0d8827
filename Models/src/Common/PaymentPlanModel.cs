/*
 * Maps a payment plan record from JSON: an integer plan number, a nullable description, the last
 * update time and a unique id.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class PaymentPlanModel : IResponseModel
{
    [JsonPropertyName("OdemePlanNo")]
    public int No { get; set; }

    [JsonPropertyName("Aciklama")]
    public string? Description { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime LastUpdate { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
