/*
 * Maps a company record between JSON and C#. Each attribute binds a property to a JSON key that
 * differs from the property name. A property can therefore be renamed without changing the JSON,
 * while editing an attribute string changes which key is read and written.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common;

/// <summary>
/// Response shape for a company record; each property is bound to the service's own JSON name.
/// </summary>
public sealed class CompanyModel : IResponseModel
{
    [JsonPropertyName("SiraNo")]
    public int OrderNo { get; set; }

    [JsonPropertyName("Unvan1")]
    public string? Title1 { get; set; }

    [JsonPropertyName("Unvan2")]
    public string? Title2 { get; set; }

    /// <summary>
    /// Kept as a string rather than a number, so any leading zeros in the value survive a round
    /// trip.
    /// </summary>
    [JsonPropertyName("TCKN")]
    public string? TCKN { get; set; }

    [JsonPropertyName("VergiDairesiKodu")]
    public string? TaxOfficeCode { get; set; }

    [JsonPropertyName("VergiDairesi")]
    public string? TaxOffice { get; set; }

    [JsonPropertyName("VergiNo")]
    public string? TaxNo { get; set; }

    /// <summary>
    /// The date properties are non-nullable DateTime. A record without this key deserializes to
    /// DateTime.MinValue rather than null.
    /// </summary>
    [JsonPropertyName("IseBaslamaTarihi")]
    public DateTime StartDate { get; set; }

    [JsonPropertyName("TicaretSicilNo")]
    public string? TradeRegistryNo { get; set; }

    [JsonPropertyName("EFaturaBaslangicTarihi")]
    public DateTime EInvoiceStartDate { get; set; }

    [JsonPropertyName("EArsivBaslangicTarihi")]
    public DateTime EArchiveStartDate { get; set; }

    [JsonPropertyName("IsletmeTipi")]
    public string? Type { get; set; }

    [JsonPropertyName("TicSicilMdr")]
    public string? TradeRegistryDirectorate { get; set; }

    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime LastUpdate { get; set; }

    [JsonPropertyName("UniqueId")]
    public string? UniqueId { get; set; }
}
