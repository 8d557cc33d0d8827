using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Document
{
    /// <summary>
    /// Bulut Pos evrak ekleme modeli
    /// </summary>
    public sealed class AddDocumentForPosModel : IRequestModel
    {
        /// <summary>
        /// Pos evrak detaylarını ilet
        /// </summary>
        public List<AddDocumentDetailForPosModel> DocumentDetails { get; set; } = new List<AddDocumentDetailForPosModel>();

        /// <summary>
        /// Pos ödemeleri iletilir
        /// </summary>
        public List<AddPaymentForPosModel> Payments { get; set; } = new List<AddPaymentForPosModel>();
    }

    /// <summary>
    /// Bulut Pos Evrak detay satır ekleme modeli
    /// </summary>
    public sealed class AddDocumentDetailForPosModel : IRequestModel
    {
    }

    /// <summary>
    /// Bulut Pos Ödeme Modeli
    /// </summary>
    public sealed class AddPaymentForPosModel : IRequestModel
    {
    }
}
