using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Document
{
    /// <summary>
    /// Depo aktarım fişleri listesi modeli.
    /// </summary>
    public sealed class InterDepotShippingReceiptsModel : IResponseModel
    {
        /// <summary>
        /// DorlariaGuid
        /// </summary>
        [JsonPropertyName("DorlariaGuid")]
        public Guid? DorlariaGuid { get; set; }

        /// <summary>
        /// Stok Kodu
        /// </summary>
        [JsonPropertyName("StokKodu")]
        public string StockCode { get; set; }

        /// <summary>
        /// Tarih
        /// </summary>
        [JsonPropertyName("Tarih")]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Stok Ad
        /// </summary>
        [JsonPropertyName("StokAdi")]
        public string StockName { get; set; }

        /// <summary>
        /// Miktar
        /// </summary>
        [JsonPropertyName("Miktar")]
        public double? Quantity { get; set; }

        /// <summary>
        /// Miktar 2
        /// </summary>
        [JsonPropertyName("Miktar2")]
        public double? Quantity2 { get; set; }

        /// <summary>
        /// Stok Birim
        /// </summary>
        [JsonPropertyName("Birim")]
        public string Unit { get; set; }

        /// <summary>
        /// Birim Pntr
        /// </summary>
        [JsonPropertyName("BirimPntr")]
        public byte? UnitPntr { get; set; }

        /// <summary>
        /// Birim Fiyat
        /// </summary>
        [JsonPropertyName("BirimFiyat")]
        public double? UnitPrice { get; set; }

        /// <summary>
        /// Tutar
        /// </summary>
        [JsonPropertyName("Tutar")]
        public double? Amount { get; set; }

        /// <summary>
        /// Aciklama
        /// </summary>
        [JsonPropertyName("Aciklama")]
        public string Description { get; set; }


        /// <summary>
        /// NakliyeDurumu <br />
        /// Girilecek evrakın bekleme deposuna girip girmediğini bildirir. 
        /// 0: Normal
        /// 1: Bekleme Deposu veya Kapı Depo girili
        /// </summary>
        [JsonPropertyName("NakliyeDurumu")]
        public byte? ShippingStatus { get; set; }

        /// <summary>
        /// Gönderici Depo No
        /// </summary>
        [JsonPropertyName("SenderDepotNo")]
        public int? SenderDepotNo { get; set; }

        /// <summary>
        /// Evrak No Seri
        /// </summary>
        [JsonPropertyName("EvrakNoSeri")]
        public string DocumentNumberSerial { get; set; }

        /// <summary>
        /// Evrak No Sira
        /// </summary>
        [JsonPropertyName("EvrakNoSira")]
        public int? DocumentNumberOrder { get; set; }

        /// <summary>
        /// Teslim Durumu
        /// </summary>
        [JsonPropertyName("TeslimDurumu")]
        public int DeliveryStatus { get; set; } = 0;

    }
}
