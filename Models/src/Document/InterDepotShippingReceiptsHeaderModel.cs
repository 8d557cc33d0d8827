using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Document
{
    /// <summary>
    /// Depo aktarım fişi başlık modeli
    /// </summary>
    public sealed class InterDepotShippingReceiptsHeaderModel : IResponseModel
    {
        /// <summary>
        /// Evrak ID
        /// </summary>
        [JsonPropertyName("EvrakID")]
        public int? EvrakID { get; set; }

        /// <summary>
        /// Evrak Seri No
        /// </summary>
        [JsonPropertyName("EvrakNoSeri")]
        public string EvrakNoSeri { get; set; }

        /// <summary>
        /// Evrak Sira No
        /// </summary>
        [JsonPropertyName("EvrakNoSira")]
        public int? EvrakNoSira { get; set; }

        /// <summary>
        /// Belge tarihi
        /// </summary>
        [JsonPropertyName("BelgeTarihi")]
        public DateTime? BelgeTarihi { get; set; }

        /// <summary>
        /// Meblag
        /// </summary>
        [JsonPropertyName("Meblag")]
        public double? Meblag { get; set; }

        /// <summary>
        /// Oluşturma tarihi
        /// </summary>
        [JsonPropertyName("OlusturmaTarihi")]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// Depo aktarım fişi detayı
        /// </summary>
        [JsonPropertyName("Detaylar")]
        public List<InterDepotShippingReceiptsModel> Details { get; set; } = new List<InterDepotShippingReceiptsModel>();
    }
}
