using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.DorlariaReports
{
    /// <summary>
    /// Cari hareketleri modeli
    /// </summary>
    public sealed class CurrentMovementsModel : IResponseModel
    {
        /// <summary>
        /// Hareket tarihi
        /// </summary>
        [JsonPropertyName("HareketTarihi")]
        public DateTime MovementDate { get; set; }

        /// <summary>
        /// Evrak seri ve sıra No
        /// </summary>
        [JsonPropertyName("EvrakSeriVeSira")]
        public string DocumentSerialNo { get; set; }

        /// <summary>
        /// Evrak Tipi
        /// </summary>
        [JsonPropertyName("EvrakTipi")]
        public string DocumentType { get; set; }

        /// <summary>
        /// Vade tarihi
        /// </summary>
        [JsonPropertyName("VadeTarihi")]
        public DateTime DueDate { get; set; }

        /// <summary>
        /// Ana döviz borç
        /// </summary>
        [JsonPropertyName("AnaDovizBorc")]
        public double MainForeignCurrencyDebt { get; set; }

        /// <summary>
        /// Ana döviz alacak
        /// </summary>
        [JsonPropertyName("AnaDovizAlacak")]
        public double MainForeignCurrencyReceivable { get; set; }
    }
}
