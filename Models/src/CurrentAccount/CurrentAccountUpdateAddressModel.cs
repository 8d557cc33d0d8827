/*
 * Request form of the current-account address, with the same keys and types as
 * CurrentAccountAddressModel, so a record read as one can be copied field by field into this one.
 * Every value-type field is non-nullable, so under default serializer options an update always
 * sends numbers, all seven day flags and both dates, with unset ones going out as 0, false or
 * default(DateTime).
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.CurrentAccount
{
    public sealed class CurrentAccountUpdateAddressModel : IRequestModel
    {
        /// <summary>
        /// Keyed "CariKod" like the other address models; with Code and No unset the request still
        /// serializes, carrying null and 0.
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

        [JsonPropertyName("ZiyaretPeriyodu")]
        public byte VisitPeriod { get; set; }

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

        /// <summary>
        /// LastVisit and LastUpdate are plain DateTime values, written in ISO 8601 form by
        /// System.Text.Json.
        /// </summary>
        [JsonPropertyName("SonZiyaretTarihi")]
        public DateTime LastVisit { get; set; }

        [JsonPropertyName("SonGuncellemeTarihi")]
        public DateTime LastUpdate { get; set; }

        [JsonPropertyName("UniqueId")]
        public string? UniqueId { get; set; }
    }
}
