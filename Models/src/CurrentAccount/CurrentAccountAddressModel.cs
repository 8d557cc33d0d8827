/*
 * Same key set and types as CurrentAccountAddAddressModel; JSON keys come from the attributes and
 * need not match the C# names. Value-type fields fall back to defaults when keys are absent: 0 for
 * numbers, false for the seven day flags and default(DateTime) for both dates.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.CurrentAccount
{
    public sealed class CurrentAccountAddressModel : IResponseModel
    {
        /// <summary>
        /// Keyed "CariKod", not the "CariKodu" used by CurrentAccountModel, so the two payloads
        /// carry the account code under different keys.
        /// </summary>
        [JsonPropertyName("CariKod")]
        public string? Code { get; set; }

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
        /// A byte, so JSON numbers outside 0 to 255 fail deserialization with a JsonException.
        /// </summary>
        [JsonPropertyName("ZiyaretPeriyodu")]
        public byte VisitPeriod { get; set; }

        /// <summary>
        /// A double, unlike the byte-typed VisitPeriod and VisitWeek, so fractional values are kept
        /// as sent.
        /// </summary>
        [JsonPropertyName("ZiyaretGunuTek")]
        public double VisitDaySingle { get; set; }

        [JsonPropertyName("ZiyaretHaftasi")]
        public byte VisitWeek { get; set; }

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
