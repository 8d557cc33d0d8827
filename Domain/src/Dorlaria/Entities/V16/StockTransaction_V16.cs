/*
 * Holds one stock movement row as plain properties, each with a default, so an object made in code
 * can be written without filling every column. Left untouched, the row is a one-unit Perakende
 * Giris movement on a purchase invoice (3). It runs from depot 1 to depot 1, is dated today and
 * has an amount of 0. sth_cins and sth_evraktip are byte enums, so stored numbers without a name
 * still fit.
 */
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    /// <summary>
    /// One stock movement row (STOK_HAREKETLERI) of the version 16 catalog. Columns and defaults are
    /// those of StockTransaction_V17 for the columns the application reads or writes; a document
    /// is identified by type, series, sequence and line number.
    /// </summary>
    public class StockTransaction_V16 : IEntity
    {
        /// <summary>
        /// Starts as Guid.Empty and nothing here assigns a new one, so a new row keeps Guid.Empty
        /// until the caller sets it.
        /// </summary>
        public Guid sth_Guid { get; set; } = Guid.Empty;
        public short sth_create_user { get; set; } = 1;
        /// <summary>
        /// The create and update stamps keep the time of day at construction, while sth_tarih,
        /// sth_belge_tarih and sth_malkbl_sevk_tarihi keep only the date: an object made at 14:35
        /// gets 14:35 here and 00:00 there.
        /// </summary>
        public DateTime sth_create_date { get; set; } = DateTime.Now;
        public short sth_lastup_user { get; set; } = 1;
        public DateTime sth_lastup_date { get; set; } = DateTime.Now;
        public int sth_firmano { get; set; } = 0;
        public int sth_subeno { get; set; } = 0;
        public DateTime sth_tarih { get; set; } = DateTime.Now.Date;
        public StokHareketTipi sth_tip { get; set; } = StokHareketTipi.Giris;
        public StokHareketCinsi sth_cins { get; set; } = StokHareketCinsi.Perakende;
        public NormalIade sth_normal_iade { get; set; } = NormalIade.Normal;
        /// <summary>
        /// Defaults to 3 (purchase invoice); an inter-depot shipping row uses HareketFor (17) with
        /// sth_cins 6.
        /// </summary>
        public StokHareketEvrakTipi sth_evraktip { get; set; } = StokHareketEvrakTipi.GirisFaturasi;
        public string sth_evrakno_seri { get; set; } = string.Empty;
        public int sth_evrakno_sira { get; set; } = 0;
        /// <summary>
        /// Defaults to 0, so every line of a multi-line document has 0 unless each line is
        /// numbered.
        /// </summary>
        public int sth_satirno { get; set; } = 0;
        public string sth_belge_no { get; set; } = string.Empty;
        public DateTime sth_belge_tarih { get; set; } = DateTime.Now.Date;
        public string sth_stok_kod { get; set; } = string.Empty;
        public byte sth_pos_satis { get; set; } = 0;
        public string sth_cari_kodu { get; set; } = string.Empty;
        public string sth_isemri_gider_kodu { get; set; } = string.Empty;
        public string sth_plasiyer_kodu { get; set; } = string.Empty;
        public double sth_alt_doviz_kuru { get; set; } = 1;
        /// <summary>
        /// Quantity defaults to 1 while sth_tutar and sth_birimfiyat stay 0, so a row with only a
        /// stock code set has quantity 1 and no value.
        /// </summary>
        public double sth_miktar { get; set; } = 1;
        public double sth_miktar2 { get; set; } = 0;
        /// <summary>
        /// Unit pointer into the stock card's four units; 1 is the base unit.
        /// </summary>
        public byte sth_birim_pntr { get; set; } = 1;
        public double sth_tutar { get; set; } = 0;
        public double sth_birimfiyat { get; set; } = 0;
        public double sth_iskonto1 { get; set; } = 0;
        public double sth_iskonto2 { get; set; } = 0;
        public double sth_iskonto3 { get; set; } = 0;
        public double sth_iskonto4 { get; set; } = 0;
        public double sth_iskonto5 { get; set; } = 0;
        public double sth_iskonto6 { get; set; } = 0;
        public double sth_masraf1 { get; set; } = 0;
        public double sth_masraf2 { get; set; } = 0;
        public double sth_masraf3 { get; set; } = 0;
        public double sth_masraf4 { get; set; } = 0;
        /// <summary>
        /// The only nullable property of the row; it defaults to 0.
        /// </summary>
        public byte? sth_vergi_pntr { get; set; } = 0;
        public double sth_vergi { get; set; } = 0;
        public int sth_odeme_op { get; set; } = 0;
        public string sth_aciklama { get; set; } = string.Empty;
        public Guid sth_fat_uid { get; set; } = Guid.Empty;
        /// <summary>
        /// Both depots default to 1, so a transfer built without setting them has the same input
        /// and output depot.
        /// </summary>
        public int sth_giris_depo_no { get; set; } = 1;
        public int sth_cikis_depo_no { get; set; } = 1;
        public DateTime sth_malkbl_sevk_tarihi { get; set; } = DateTime.Now.Date;
        public string sth_cari_srm_merkezi { get; set; } = string.Empty;
        public string sth_stok_srm_merkezi { get; set; } = string.Empty;
        public double sth_maliyet_ana { get; set; } = 0;
        public double sth_maliyet_alternatif { get; set; } = 0;
        public double sth_maliyet_orjinal { get; set; } = 0;
        public TicaretTuru sth_disticaret_turu { get; set; } = TicaretTuru.PerakendeYurtIciTicaret;
        public int sth_fiyat_liste_no { get; set; } = 0;
        /// <summary>
        /// Defaults to 0; for an inter-depot shipping document the goods wait in this depot until
        /// the receipt is confirmed, and sth_nakliyedurumu starts as Yolda.
        /// </summary>
        public int sth_nakliyedeposu { get; set; } = 0;
        public NakliyeDurumu sth_nakliyedurumu { get; set; } = NakliyeDurumu.Yolda;
        public double sth_satis_fiyat_doviz_kuru { get; set; } = 1;
    }
}
