/*
 * Request body for a counting header, serialized by System.Text.Json with its detail lines nested
 * under one key.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Counting
{
    public sealed class CountingHeaderAddModel : IRequestModel
    {
        [JsonPropertyName("DepoNo")]
        public int DepotNo { get; set; }

        [JsonPropertyName("KullaniciAdi")]
        public string? UserName { get; set; }

        [JsonPropertyName("Tarih")]
        public DateTime Date { get; set; }

        [JsonPropertyName("Gonderildi")]
        public bool IsSent { get; set; }

        /// <summary>
        /// Under default serializer options a null list is written as JSON null and an empty list
        /// as an empty array; each element brings its own keys.
        /// </summary>
        [JsonPropertyName("Detaylar")]
        public List<CountingDetailAddModel>? Details { get; set; }

        [JsonPropertyName("MobileUuid")]
        public long MobileUuid { get; set; }
    }
}
