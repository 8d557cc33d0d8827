using Models.Common;

namespace Models.Models.Order
{
    /// <summary>
    /// Sipariş Detay getirme Request modeli
    /// </summary>
    public sealed class OrderDetailRequestModel : PageRequestModel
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
        /// Depo no
        /// </summary>
        public int DepotNo { get; set; } = 0;

        /// <summary>
        /// Cari Kodu
        /// </summary>
        public string CurrentCode { get; set; } = string.Empty;

        /// <summary>
        /// Stok Kodu
        /// </summary>
        public string StockCode { get; set; } = string.Empty;
    }
}
