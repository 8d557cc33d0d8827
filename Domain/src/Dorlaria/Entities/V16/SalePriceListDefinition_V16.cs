using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    /// <summary>
    /// Header of a sale price list (STOK_SATIS_FIYAT_LISTE_TANIMLARI). Price rows refer to it by
    /// the list sequence number sfl_sirano, not by the Guid.
    /// </summary>
    public class SalePriceListDefinition_V16 : IEntity
    {
        public virtual ICollection<SalePriceList_V16> SalePriceLists { get; set; } = new List<SalePriceList_V16>();

        public Guid sfl_Guid { get; set; } = Guid.Empty;
        public DateTime sfl_lastup_date { get; set; } = DateTime.Now;
        public int sfl_sirano { get; set; } = 0;
        public string sfl_aciklama { get; set; } = string.Empty;

        /// <summary>
        /// True when the prices of this list already include VAT.
        /// </summary>
        public bool sfl_kdvdahil { get; set; } = false;

        /// <summary>
        /// Validity period of the list.
        /// </summary>
        public DateTime sfl_ilktarih { get; set; } = DorlariaStatic.MinDate;
        public DateTime sfl_sontarih { get; set; } = DorlariaStatic.MinDate;

        /// <summary>
        /// Number of the list applied instead of this one outside its validity period; 0 for none.
        /// </summary>
        public int sfl_yerineuygulanacakfiyat { get; set; } = 0;
    }
}
