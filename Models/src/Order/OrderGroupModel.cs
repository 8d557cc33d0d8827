using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Order
{
    /// <summary>
    /// Sevk için uygun olan siparişlerin gruplandırılmış hali
    /// </summary>
    public sealed class OrderGroupModel : IResponseModel
    {
        /// <summary>
        /// Dorlaria Guid
        /// </summary>
        [JsonPropertyName("DorlariaGuid")]
        public Guid DorlariaGuid { get; set; }

        /// <summary>
        /// Evrak sıra no
        /// </summary>
        [JsonPropertyName("EvrakSira")]
        public int DocumentOrderNo { get; set; }

        /// <summary>
        /// Evrak Seri no
        /// </summary>
        [JsonPropertyName("EvrakSeri")]
        public string DocumentSerial { get; set; } = string.Empty;

        /// <summary>
        /// Tarih
        /// </summary>
        [JsonPropertyName("Tarih")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Teslim Tarih
        /// </summary>
        [JsonPropertyName("TeslimTarih")]
        public DateTime DeliveryDate { get; set; }

        /// <summary>
        /// Tipi
        /// </summary>
        [JsonPropertyName("Tipi")]
        public byte Type { get; set; }

        /// <summary>
        /// Tipi
        /// </summary>
        [JsonPropertyName("TipAdi")]
        public string TypeName { get; set; }

        /// <summary>
        /// Cinsi
        /// </summary>
        [JsonPropertyName("Cinsi")]
        public byte Kind { get; set; }

        /// <summary>
        /// Cinsi
        /// </summary>
        [JsonPropertyName("CinsAdi")]
        public string KindName { get; set; }

        /// <summary>
        /// Cari Kodu
        /// </summary>
        [JsonPropertyName("CariKodu")]
        public string CurrentCode { get; set; }

        /// <summary>
        /// Cari Unvan
        /// </summary>
        [JsonPropertyName("CariUnvan")]
        public string CurrentTitle { get; set; }

        /// <summary>
        /// Miktar
        /// </summary>
        [JsonPropertyName("Miktar")]
        public double Quantity { get; set; }

        /// <summary>
        /// Birim
        /// </summary>
        [JsonPropertyName("Birim")]
        public string Unit { get; set; }

        /// <summary>
        /// Tutar
        /// </summary>
        [JsonPropertyName("Tutar")]
        public double Amount { get; set; }

        /// <summary>
        /// Kalan Miktar
        /// </summary>
        [JsonPropertyName("KalanMiktar")]
        public double RemainingQuantity { get; set; }

        /// <summary>
        /// Satir Say
        /// </summary>
        [JsonPropertyName("SatirSayisi")]
        public int RowCount { get; set; }
    }
}
