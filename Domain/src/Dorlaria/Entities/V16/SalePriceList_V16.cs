using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    /// <summary>
    /// One sale price (STOK_SATIS_FIYAT_LISTELERI): a stock, list, depot, unit and payment plan
    /// combination. Depot 0 is the price valid for every depot.
    /// </summary>
    public class SalePriceList_V16 : IEntity
    {
        /// <summary>
        /// The list header, joined on sfiyat_listesirano = sfl_sirano.
        /// </summary>
        public virtual SalePriceListDefinition_V16? SalePriceListDefinition { get; set; }

        public Guid sfiyat_Guid { get; set; } = Guid.Empty;
        public DateTime sfiyat_lastup_date { get; set; } = DateTime.Now;
        public string sfiyat_stokkod { get; set; } = string.Empty;
        public int sfiyat_listesirano { get; set; } = 0;
        public int sfiyat_deposirano { get; set; } = 0;

        /// <summary>
        /// Unit pointer 1 to 4 of the stock card.
        /// </summary>
        public byte? sfiyat_birim_pntr { get; set; } = 1;
        public int sfiyat_odemeplan { get; set; } = 0;
        public double? sfiyat_fiyati { get; set; } = 0;
        public byte? sfiyat_doviz { get; set; } = 0;
        public string sfiyat_iskontokod { get; set; } = string.Empty;
    }
}
