/*
 * Address record for a current account, bound to JSON keys through System.Text.Json, with the same
 * keys and types as CurrentAccountAddressModel and CurrentAccountUpdateAddressModel. Visit
 * scheduling is spread over a period byte, a week byte, a single-day double and seven separate day
 * flags, and nothing in the class keeps these consistent with each other.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.CurrentAccount
{
    public sealed class CurrentAccountAddAddressModel : IResponseModel
    {
        /// <summary>
        /// Uses the key "CariKod", while the account models use "CariKodu".
        /// </summary>
        [JsonPropertyName("CariKod")]
        public string? Code { get; set; }

        /// <summary>
        /// An int that reads as 0 when the key is absent, so a missing number and address 0 look
        /// the same.
        /// </summary>
        [JsonPropertyName("AdresNo")]
        public int No { get; set; }

        [JsonPropertyName("AdresSatir1")]
        public string? Address1 { get; set; }

        [JsonPropertyName("AdresSatir2")]
        public string? Address2 { get; set; }

        [JsonPropertyName("Ilce")]
        public string? District { get; set; }

        [JsonPropertyName("Il")]
        public string? City { get; set; }

        [JsonPropertyName("TemsilciKodu")]
        public string? RepresentativeCode { get; set; }

        /// <summary>
        /// A byte, so a JSON number outside 0 to 255 makes System.Text.Json throw a JsonException
        /// instead of truncating; VisitWeek behaves the same.
        /// </summary>
        [JsonPropertyName("ZiyaretPeriyodu")]
        public byte VisitPeriod { get; set; }

        [JsonPropertyName("ZiyaretGunuTek")]
        public double VisitDaySingle { get; set; }

        [JsonPropertyName("ZiyaretHaftasi")]
        public byte VisitWeek { get; set; }

        /// <summary>
        /// Each of the seven day flags is its own bool key and reads as false when absent.
        /// </summary>
        [JsonPropertyName("ZiyaretGunu1")]
        public bool VisitDay1 { get; set; }

        [JsonPropertyName("ZiyaretGunu2")]
        public bool VisitDay2 { get; set; }

        [JsonPropertyName("ZiyaretGunu3")]
        public bool VisitDay3 { get; set; }

        [JsonPropertyName("ZiyaretGunu4")]
        public bool VisitDay4 { get; set; }

        [JsonPropertyName("ZiyaretGunu5")]
        public bool VisitDay5 { get; set; }

        [JsonPropertyName("ZiyaretGunu6")]
        public bool VisitDay6 { get; set; }

        [JsonPropertyName("ZiyaretGunu7")]
        public bool VisitDay7 { get; set; }

        [JsonPropertyName("ModemNo")]
        public string? ModemNo { get; set; }

        [JsonPropertyName("SonZiyaretTarihi")]
        public DateTime LastVisit { get; set; }

        [JsonPropertyName("SonGuncellemeTarihi")]
        public DateTime LastUpdate { get; set; }

        [JsonPropertyName("UniqueId")]
        public string? UniqueId { get; set; }
    }
}
