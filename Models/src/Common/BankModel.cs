/*
 * Sealed System.Text.Json binding for a bank record: each property is read from or written to the
 * JSON key in its attribute, and a missing LastUpdate stays default(DateTime).
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common
{
    public sealed class BankModel : IResponseModel
    {
        [JsonPropertyName("BankaKodu")]
        public string? Code { get; set; }

        [JsonPropertyName("Aciklama")]
        public string? Description { get; set; }

        [JsonPropertyName("SonGuncellemeTarihi")]
        public DateTime LastUpdate { get; set; }

        [JsonPropertyName("UniqueId")]
        public string? UniqueId { get; set; }
    }
}
