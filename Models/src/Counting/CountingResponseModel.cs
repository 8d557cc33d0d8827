/*
 * Result of a counting submission, either deserialized from JSON or built in code through a chain
 * of constructors that each delegate to a shorter one.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Counting
{
    public sealed class CountingResponseModel : IResponseModel
    {
        [JsonPropertyName("EvrakNo")]
        public int DocumentNo { get; set; }

        [JsonPropertyName("DorlariaGuid")]
        public Guid DorlariaGuid { get; set; }

        [JsonPropertyName("DorlariaDBCNo")]
        public short DorlariaDBCNo { get; set; }

        [JsonPropertyName("DorlariaRECNo")]
        public int DorlariaRECNo { get; set; }

        [JsonPropertyName("TarihSaat")]
        public DateTime Date { get; set; }

        [JsonPropertyName("DetayKayitSayisi")]
        public int DetailRowCount { get; set; }

        [JsonPropertyName("Durum")]
        public bool Success { get; set; }

        /// <summary>
        /// System.Text.Json uses this public parameterless constructor when deserializing, since no
        /// other constructor carries JsonConstructor; Success, Date and DetailRowCount start at
        /// false, default and 0.
        /// </summary>
        public CountingResponseModel()
        {
        }

        /// <summary>
        /// Every other constructor passes through here first, so for example new
        /// CountingResponseModel(7, 2, 40) gives DocumentNo 7, DorlariaDBCNo 2 and DorlariaRECNo
        /// 40.
        /// </summary>
        public CountingResponseModel(int documentNo) : this()
        {
            DocumentNo = documentNo;
        }

        /// <summary>
        /// For results identified by a Guid; DorlariaDBCNo and DorlariaRECNo stay 0.
        /// </summary>
        public CountingResponseModel(int documentNo, Guid dorlariaGuid) : this(documentNo)
        {
            DorlariaGuid = dorlariaGuid;
        }

        /// <summary>
        /// For results identified by the DBC and REC numbers; DorlariaGuid stays Guid.Empty.
        /// </summary>
        public CountingResponseModel(int documentNo, short dorlariaDBCNo, int dorlariaRECNo) : this(documentNo)
        {
            DorlariaDBCNo = dorlariaDBCNo;
            DorlariaRECNo = dorlariaRECNo;
        }
    }
}
