using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    /// <summary>
    /// Discount definition for a stock discount code and a customer discount code under one payment
    /// plan (STOK_CARI_ISKONTO_TANIMLARI). Six discount slots, each a percentage and the way it is
    /// applied.
    /// </summary>
    public class StockCurrentDiscountDefinition_V16 : IEntity
    {
        public Guid isk_Guid { get; set; } = Guid.Empty;
        public DateTime isk_lastup_date { get; set; } = DateTime.Now;
        public string isk_stok_kod { get; set; } = string.Empty;
        public string isk_cari_kod { get; set; } = string.Empty;
        public int isk_uygulama_odeme_plani { get; set; } = 0;

        public double isk_isk1_yuzde { get; set; } = 0;
        public byte isk_isk1_uygulama { get; set; } = 0;
        public double isk_isk2_yuzde { get; set; } = 0;
        public byte isk_isk2_uygulama { get; set; } = 0;
        public double isk_isk3_yuzde { get; set; } = 0;
        public byte isk_isk3_uygulama { get; set; } = 0;
        public double isk_isk4_yuzde { get; set; } = 0;
        public byte isk_isk4_uygulama { get; set; } = 0;
        public double isk_isk5_yuzde { get; set; } = 0;
        public byte isk_isk5_uygulama { get; set; } = 0;
        public double isk_isk6_yuzde { get; set; } = 0;
        public byte isk_isk6_uygulama { get; set; } = 0;
    }
}
