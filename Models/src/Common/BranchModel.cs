/*
 * Binds one branch record to JSON through System.Text.Json, mapping each C# property to the key in
 * its JsonPropertyName attribute, so C# names can change without touching the wire format while
 * the key strings fix it. Every text field is a nullable string, including the phone, fax and
 * postal numbers, so leading zeros and formatting survive as sent. Unlike most models here the
 * class is not sealed.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Common
{
    public class BranchModel : IResponseModel
    {
        /// <summary>
        /// A non-nullable int, so a record without this key deserializes with 0 rather than
        /// failing.
        /// </summary>
        [JsonPropertyName("SubeNo")]
        public int BranchNo { get; set; }

        [JsonPropertyName("FirmaNo")]
        public string? CompanyNo { get; set; }

        [JsonPropertyName("Adi")]
        public string? Name { get; set; }

        [JsonPropertyName("Kod")]
        public string? Code { get; set; }

        [JsonPropertyName("MersisNo")]
        public string? MersisNo { get; set; }

        [JsonPropertyName("YetkiliEmail")]
        public string? AuthorizedEmail { get; set; }

        [JsonPropertyName("Cadde")]
        public string? MainRoad { get; set; }

        [JsonPropertyName("Mahalle")]
        public string? Neighborhood { get; set; }

        [JsonPropertyName("Sokak")]
        public string? Street { get; set; }

        [JsonPropertyName("Semt")]
        public string? Ward { get; set; }

        [JsonPropertyName("BinaNo")]
        public string? BuildingNo { get; set; }

        [JsonPropertyName("DaireNo")]
        public string? ApartmentNo { get; set; }

        [JsonPropertyName("PostaKodu")]
        public string? PostalCode { get; set; }

        [JsonPropertyName("AdresKodu")]
        public string? AddressCode { get; set; }

        [JsonPropertyName("TelefonKodu")]
        public string? PhoneCode { get; set; }

        [JsonPropertyName("TelefonNo1")]
        public string? Phone1 { get; set; }

        [JsonPropertyName("TelefonNo2")]
        public string? Phone2 { get; set; }

        [JsonPropertyName("FaksNo")]
        public string? Fax { get; set; }

        [JsonPropertyName("ModemNo")]
        public string? ModemNo { get; set; }

        /// <summary>
        /// Holds default(DateTime) when the key is absent.
        /// </summary>
        [JsonPropertyName("SonGuncellemeTarihi")]
        public DateTime LastUpdate { get; set; }

        [JsonPropertyName("UniqueId")]
        public string? UniqueId { get; set; }
    }
}
