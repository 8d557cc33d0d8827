using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Order
{
    /// <summary>
    /// Sipariş sevk bilgileri detayını ifade eden model
    /// </summary>
    public sealed class OrderDetailModel : IResponseModel
    {
        /// <summary>
        /// Dorlaria GUID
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
        /// Stok kodu
        /// </summary>
        [JsonPropertyName("StokKodu")]
        public string StockCode { get; set; }

        /// <summary>
        /// Stok ismi
        /// </summary>
        [JsonPropertyName("StokAdi")]
        public string StockName { get; set; }

        /// <summary>
        /// Tarih
        /// </summary>
        [JsonPropertyName("Tarih")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Teslim tarih
        /// </summary>
        [JsonPropertyName("TeslimTarih")]
        public DateTime DeliveryDate { get; set; }

        /// <summary>
        /// Tipi
        /// </summary>
        [JsonPropertyName("Tipi")]
        public byte Type { get; set; }

        /// <summary>
        /// Cinsi
        /// </summary>
        [JsonPropertyName("Cinsi")]
        public byte Kind { get; set; }

        /// <summary>
        /// Cari kodu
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
        /// Vergi pntr
        /// </summary>
        [JsonPropertyName("VergiPntr")]
        public byte TaxPntr { get; set; }

        /// <summary>
        /// Teslim Miktarı
        /// </summary>
        [JsonPropertyName("TeslimMiktar")]
        public double DeliveredQuantity { get; set; }

        /// <summary>
        /// Kalan Miktar
        /// </summary>
        [JsonPropertyName("KalanMiktar")]
        public double RemainingQuantity { get; set; }

        /// <summary>
        /// Açıklama
        /// </summary>
        [JsonPropertyName("Aciklama")]
        public string Description { get; set; }
    }
}
