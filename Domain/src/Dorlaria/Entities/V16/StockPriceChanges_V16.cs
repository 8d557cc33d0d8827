using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    /// <summary>
    /// One price change of a stock (STOK_FIYAT_DEGISIKLIKLERI): old and new price on a date,
    /// recorded by the price change document of the given series and line.
    /// </summary>
    public class StockPriceChanges_V16 : IEntity
    {
        /// <summary>
        /// The stock card, joined on fid_stok_kod = sto_kod.
        /// </summary>
        public virtual Stock_V16? Stock_V16 { get; set; }

        public Guid fid_Guid { get; set; } = Guid.Empty;
        public string fid_stok_kod { get; set; } = string.Empty;
        public DateTime fid_tarih { get; set; } = DateTime.Now;
        public double fid_eskifiy_tutar { get; set; } = 0;
        public double fid_yenifiy_tutar { get; set; } = 0;
        public string fid_evrak_seri_no { get; set; } = string.Empty;
        public int fid_evrak_satir_no { get; set; } = 0;
    }
}
