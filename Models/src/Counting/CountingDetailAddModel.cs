using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Counting
{
    /// <summary>
    /// One counted line of a stock count, sent inside CountingHeaderAddModel.Details.
    /// </summary>
    public sealed class CountingDetailAddModel : IRequestModel
    {
        [JsonPropertyName("StokKodu")]
        public string? StockCode { get; set; }

        [JsonPropertyName("Miktar")]
        public double Quantity { get; set; }

        [JsonPropertyName("Barkod")]
        public string? Barcode { get; set; }

        /// <summary>
        /// Byte unit index, so only values 0 to 255 can be sent.
        /// </summary>
        [JsonPropertyName("BirimPntr")]
        public byte UnitPntr { get; set; }

        [JsonPropertyName("PartiKodu")]
        public string? BatchCode { get; set; }

        [JsonPropertyName("LotNo")]
        public int LotNo { get; set; }

        /// <summary>
        /// Line number, sent as "Sira".
        /// </summary>
        [JsonPropertyName("Sira")]
        public int Sira { get; set; }

        /// <summary>
        /// Defaults to Guid.Empty, which is what is sent when no DorlariaGuid is set.
        /// </summary>
        [JsonPropertyName("DorlariaGuid")]
        public Guid DorlariaGuid { get; set; } = Guid.Empty;
    }
}
