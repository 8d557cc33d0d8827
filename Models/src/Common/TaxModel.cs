/*
 * Maps a tax entry from JSON: a byte id and a double ratio, with no last-update field.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class TaxModel : IResponseModel
{
    [JsonPropertyName("VergiID")]
    public byte Id { get; set; }

    [JsonPropertyName("VergiYuzdesi")]
    public double Ratio { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
