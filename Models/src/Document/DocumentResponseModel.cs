using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Document
{
    /// <summary>
    /// Evrak oluşturma işlemi yapıldığı sonrası geriye dönülen sonuca en azından evrak no dönmeli.
    /// </summary>
    public sealed class DocumentResponseModel : IResponseModel
    {
        /// <summary>
        /// Parameterless constructor kept so System.Text.Json can create the object before filling
        /// properties on deserialization.
        /// </summary>
        public DocumentResponseModel() { }
        /// <summary>
        /// Evrak seri ve sıra no ile oluşturan kurucu metot
        /// </summary>
        /// <param name="documentSerial"></param>
        /// <param name="documentOrder"></param>
        public DocumentResponseModel(string documentSerial, int documentOrder)
        {
            // Serial and order number are set first by every overload that chains here, so a
            // response always carries the document number even when the Dorlaria identifiers stay at
            // their defaults.
            DocumentSerial = documentSerial;
            DocumentOrder = documentOrder;
        }

        /// <summary>
        /// Evrak işlemi görsün.
        /// </summary>
        /// <param name="documentSerial">Evrak seri no</param>
        /// <param name="documentOrder">Evrak Sıra no</param>
        /// <param name="dorlariaGuid">Dorlaria GUI'si</param>
        /// <param name="deliveryStatus">Teslim durumu</param>
        public DocumentResponseModel(string documentSerial, int documentOrder, Guid dorlariaGuid, bool deliveryStatus) : this(documentSerial, documentOrder)
        {
            // This overload leaves DorlariaDBCNo and DorlariaRECNo at zero; a zero pair means the record
            // was identified by GUID rather than by DBCNo/RECNo.
            DorlariaGuid = dorlariaGuid;
            DeliveryStatus = deliveryStatus;
        }

        /// <summary>
        /// Evrak işlemi görsün
        /// </summary>
        /// <param name="documentSerial">Evrak seri no</param>
        /// <param name="documentOrder">Evrak sıra no</param>
        /// <param name="dorlariaDBCNo">Dorlaria DealerAppDB'sine eklenen kaydın DBCNo'su</param>
        /// <param name="dorlariaRECNo">Dorlaria DealerAppDB'sine eklenen kaydın RECNo'su</param>
        public DocumentResponseModel(string documentSerial, int documentOrder, short dorlariaDBCNo, int dorlariaRECNo) : this(documentSerial, documentOrder)
        {
            // This overload leaves DorlariaGuid as Guid.Empty and DeliveryStatus false, so callers
            // should not read those fields from responses built here.
            DorlariaDBCNo = dorlariaDBCNo;
            DorlariaRECNo = dorlariaRECNo;
        }

        /// <summary>
        /// Evrak sıra no
        /// </summary>
        [JsonPropertyName("EvrakSiraNo")]
        public int DocumentOrder { get; set; }

        /// <summary>
        /// Evrak Seri No
        /// </summary>
        [JsonPropertyName("EvrakSeriNo")]
        public string DocumentSerial { get; set; } = string.Empty;

        /// <summary>
        /// Dorlaria GUID
        /// </summary>
        [JsonPropertyName("DorlariaGuid")]
        public Guid DorlariaGuid { get; set; }

        /// <summary>
        /// DorlariaDBCNo
        /// </summary>
        [JsonPropertyName("DorlariaDBCNo")]
        public short DorlariaDBCNo { get; set; }

        /// <summary>
        /// DorlariaRECNo
        /// </summary>
        [JsonPropertyName("DorlariaRECNo")]
        public int DorlariaRECNo { get; set; }

        /// <summary>
        /// TeslimDurumu
        /// </summary>
        [JsonPropertyName("TeslimDurumu")]
        public bool DeliveryStatus { get; set; } = false;

        /// <summary>
        /// Tarih
        /// </summary>
        [JsonPropertyName("TarihSaat")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Satır sayı
        /// </summary>
        [JsonPropertyName("DetayKayitSayisi")]
        public int DetailRowCount { get; set; }

        /// <summary>
        /// Durum
        /// </summary>
        [JsonPropertyName("Durum")]
        public bool Success { get; set; }
    }
}
