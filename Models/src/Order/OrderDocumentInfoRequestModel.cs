using Models.Common;

namespace Models.Models.Order
{
    /// <summary>
    /// Siparişin detayını getiren model. Sadece sevk tarihi girişi aşamasında kullanılıyor.
    /// </summary>
    public sealed class OrderDocumentInfoRequestModel : PageRequestModel
    {
        /// <summary>
        ///  Tipi <br/>
        ///  0 : Tüm Evraklar <br/>
        ///  1 : Alış Siparişi <br/>
        ///  2 : Satış Siparişi <br/>
        ///  Default: Alış Siparişi
        /// </summary>
        public byte Type { get; set; } = 1;

        /// <summary>
        /// Cinsi <br/>
        /// 0 Normal Sipariş <br/>
        /// 1 Pasif Sipariş <br/>
        /// 2 İptal Edilebilir PreOrder <br/>
        /// 3 İptal Edilemez PreOrder <br/>
        /// Default: Normal Sipariş
        /// </summary>
        public byte Kind { get; set; } = 0;

        /// <summary>
        /// Evrak seri
        /// </summary>
        public string DocumentSerial { get; set; } = string.Empty;

        /// <summary>
        /// Evrak sıra no
        /// </summary>
        public int DocumentOrderNo { get; set; } = 0;

        /// <summary>
        /// Depo no
        /// </summary>
        public int DepotNo { get; set; } = 0;

        /// <summary>
        /// Tarih
        /// </summary>
        public DateTime Date { get; set; } = DateTime.Now.Date;

        /// <summary>
        /// Cari kodu
        /// </summary>
        public string CurrentCode { get; set; } = string.Empty;
    }
}
