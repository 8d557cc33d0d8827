using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.DorlariaReports
{
    /// <summary>
    /// Günlük fiyat değişim raporu modeli
    /// </summary>
    public sealed class IntradayPriceChangeReportModel : IResponseModel
    {
        /// <summary>
        /// Stok Kodu
        /// </summary>
        [JsonPropertyName("StokKodu")]
        public string StockCode { get; set; }

        /// <summary>
        /// Stok İsim
        /// </summary>
        [JsonPropertyName("StokIsmi")]
        public string StockName { get; set; }

        /// <summary>
        /// Stok
        /// </summary>
        public string SotockName { get; set; }

        /// <summary>
        /// Son Fiyat Değişim Tarihi
        /// </summary>
        [JsonPropertyName("SonFiyatDegisimTarihi")]
        public DateTime ChangeDate { get; set; }

        /// <summary>
        /// Eski Fiyat
        /// </summary>
        [JsonPropertyName("EskiFiyat")]
        public double OldPrice { get; set; }

        /// <summary>
        /// Yeni Fiyat
        /// </summary>
        [JsonPropertyName("YeniFiyat")]
        public double NewPrice { get; set; }
    }
}
