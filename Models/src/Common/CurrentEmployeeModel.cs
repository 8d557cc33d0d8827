/*
 * Maps an employee record from JSON through attribute-bound keys. The text fields are nullable
 * strings, while the type and the currency are single bytes.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

public sealed class CurrentEmployeeModel : IResponseModel
{
    [JsonPropertyName("Kod")]
    public string? Code { get; set; }

    [JsonPropertyName("Adi")]
    public string? FirstName { get; set; }

    [JsonPropertyName("Soyadi")]
    public string? LastName { get; set; }

    /// <summary>
    /// Type and CurrencyType are bytes. A JSON number outside 0 to 255, or a fractional value,
    /// makes deserialization of the whole record fail.
    /// </summary>
    [JsonPropertyName("PersonelTipi")]
    public byte Type { get; set; }

    [JsonPropertyName("DovizCinsi")]
    public byte CurrencyType { get; set; }

    [JsonPropertyName("CepTelefonu")]
    public string? Mobile { get; set; }

    [JsonPropertyName("Email")]
    public string? Email { get; set; }

    [JsonPropertyName("TCKN")]
    public string? TCKN { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime LastUpdate { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
