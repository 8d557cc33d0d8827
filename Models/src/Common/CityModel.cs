using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common
{
    /// <summary>
    /// City lookup; Code, Name and RegionCode are non-nullable without initializers, so they stay
    /// null if the JSON omits them.
    /// </summary>
    public sealed class CityModel : IResponseModel
    {
        [JsonPropertyName("Kod")]
        public string Code { get; set; }

        [JsonPropertyName("Adi")]
        public string Name { get; set; }

        /// <summary>
        /// Holds the city's region code, though it is bound to the key "IngAdi".
        /// </summary>
        [JsonPropertyName("IngAdi")]
        public string RegionCode { get; set; }

        [JsonPropertyName("SonGuncellemeTarihi")]
        public DateTime LastUpdate { get; set; }

        [JsonPropertyName("UniqueId")]
        public string? UniqueId { get; set; }
    }
}
