/*
 * Holds one stock movement as a flat set of public settable properties, each with an initialiser,
 * so a new instance is a complete default record. Like CurrentAccountTransaction_V17, it has no
 * logic. Timestamps come from the clock at construction, and dates with no value use
 * DorlariaStatic.MinDate. The two classes share the NormalIade, TicaretTuru and
 * HesapHizmetCinsleri enums, so those values can be copied between them without conversion.
 */
using System;
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;


namespace Domain.Dorlaria.Entities.V17;

/// <summary>
/// There is no constructor and no method, so every default below is applied by its initialiser when
/// the object is created. A caller's object initialiser then overrides the defaults it names.
/// </summary>
public class StockTransaction_V17 : IEntity
{
    public Guid sth_Guid { get; set; } = Guid.Empty;
    public short sth_DBCno { get; set; } = 0;
    public int sth_SpecRECno { get; set; } = 0;
    public bool sth_iptal { get; set; } = false;
    public short sth_fileid { get; set; } = 16;
    public bool sth_hidden { get; set; } = false;
    public bool sth_kilitli { get; set; } = false;
    public bool sth_degisti { get; set; } = false;
    public int sth_checksum { get; set; } = 0;
    public short sth_create_user { get; set; } = 1;
    /// <summary>
    /// The creation and last-update stamps each call DateTime.Now separately, so on one instance
    /// they may differ by a few ticks. sth_tarih and sth_belge_tarih use .Date, which drops the
    /// time of day.
    /// </summary>
    public DateTime sth_create_date { get; set; } = DateTime.Now;
    public short sth_lastup_user { get; set; } = 1;
    public DateTime sth_lastup_date { get; set; } = DateTime.Now;
    public string sth_special1 { get; set; } = string.Empty;
    public string sth_special2 { get; set; } = string.Empty;
    public string sth_special3 { get; set; } = string.Empty;
    public int sth_firmano { get; set; } = 0;
    public int sth_subeno { get; set; } = 0;
    public DateTime sth_tarih { get; set; } = DateTime.Now.Date;
    public StokHareketTipi sth_tip { get; set; } = StokHareketTipi.Giris;
    public StokHareketCinsi sth_cins { get; set; } = StokHareketCinsi.Perakende;
    public NormalIade sth_normal_iade { get; set; } = NormalIade.Normal;
    public StokHareketEvrakTipi sth_evraktip { get; set; } = StokHareketEvrakTipi.GirisFaturasi;
    public string sth_evrakno_seri { get; set; } = string.Empty;
    public int sth_evrakno_sira { get; set; } = 0;
    public int sth_satirno { get; set; } = 0;
    public string sth_belge_no { get; set; } = string.Empty;
    public DateTime sth_belge_tarih { get; set; } = DateTime.Now.Date;
    public string sth_stok_kod { get; set; } = string.Empty;
    /// <summary>
    /// Only the first discount/expense slot defaults to BrutToplamdanYuzde; slots 2 to 10 default
    /// to AraToplamdanYuzde. A caller that sets types should not assume all ten start alike.
    /// </summary>
    public IskontoMasrafTipi sth_isk_mas1 { get; set; } = IskontoMasrafTipi.BrutToplamdanYuzde;
    public IskontoMasrafTipi sth_isk_mas2 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;
    public IskontoMasrafTipi sth_isk_mas3 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;
    public IskontoMasrafTipi sth_isk_mas4 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;
    public IskontoMasrafTipi sth_isk_mas5 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;
    public IskontoMasrafTipi sth_isk_mas6 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;
    public IskontoMasrafTipi sth_isk_mas7 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;
    public IskontoMasrafTipi sth_isk_mas8 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;
    public IskontoMasrafTipi sth_isk_mas9 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;
    public IskontoMasrafTipi sth_isk_mas10 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;
    public bool sth_sat_iskmas1 { get; set; } = false;
    public bool sth_sat_iskmas2 { get; set; } = false;
    public bool sth_sat_iskmas3 { get; set; } = false;
    public bool sth_sat_iskmas4 { get; set; } = false;
    public bool sth_sat_iskmas5 { get; set; } = false;
    public bool sth_sat_iskmas6 { get; set; } = false;
    public bool sth_sat_iskmas7 { get; set; } = false;
    public bool sth_sat_iskmas8 { get; set; } = false;
    public bool sth_sat_iskmas9 { get; set; } = false;
    public bool sth_sat_iskmas10 { get; set; } = false;
    public byte sth_pos_satis { get; set; } = 0;
    public bool sth_promosyon_fl { get; set; } = false;
    /// <summary>
    /// The account kind uses HesapHizmetCinsleri, the same enum as cha_kasa_hizmet on the
    /// current-account class, not the CariCinsi enum used by cha_cari_cins there.
    /// </summary>
    public HesapHizmetCinsleri sth_cari_cinsi { get; set; } = HesapHizmetCinsleri.Carimiz;
    public string sth_cari_kodu { get; set; } = string.Empty;
    public byte sth_cari_grup_no { get; set; } = 0;
    public string sth_isemri_gider_kodu { get; set; } = string.Empty;
    public string sth_plasiyer_kodu { get; set; } = string.Empty;
    public byte sth_har_doviz_cinsi { get; set; } = 0;
    /// <summary>
    /// All three currency rates default to 1, whereas the current-account class starts cha_altd_kur
    /// at 0.
    /// </summary>
    public double sth_har_doviz_kuru { get; set; } = 1;
    public double sth_alt_doviz_kuru { get; set; } = 1;
    public byte sth_stok_doviz_cinsi { get; set; } = 0;
    public double sth_stok_doviz_kuru { get; set; } = 1;
    /// <summary>
    /// sth_miktar defaults to 1, while sth_tutar and sth_birimfiyat start at 0. A default row
    /// therefore holds one unit with no price or amount.
    /// </summary>
    public double sth_miktar { get; set; } = 1;
    public double sth_miktar2 { get; set; } = 0;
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
    /// This is the only nullable property in the class. It starts at 0, but any caller may set it
    /// to null, so readers must check HasValue or use a fallback such as sth_vergi_pntr ?? 0 before
    /// treating it as a byte.
    /// </summary>
    public Nullable<byte> sth_vergi_pntr { get; set; } = 0;
    public double sth_vergi { get; set; } = 0;
    public byte sth_masraf_vergi_pntr { get; set; } = 0;
    public double sth_masraf_vergi { get; set; } = 0;
    public double sth_netagirlik { get; set; } = 0;
    public int sth_odeme_op { get; set; } = 0;
    public string sth_aciklama { get; set; } = string.Empty;
    public Guid sth_sip_uid { get; set; } = Guid.Empty;
    public Guid sth_fat_uid { get; set; } = Guid.Empty;
    /// <summary>
    /// The inbound and outbound warehouse numbers both default to 1, so a default instance names
    /// the same warehouse on both sides.
    /// </summary>
    public int sth_giris_depo_no { get; set; } = 1;
    public int sth_cikis_depo_no { get; set; } = 1;
    /// <summary>
    /// This date defaults to today at midnight, while sth_teslim_tarihi and sth_fis_tarihi default
    /// to the DorlariaStatic.MinDate sentinel. A check for "unset" on this property therefore
    /// cannot rely on MinDate.
    /// </summary>
    public DateTime sth_malkbl_sevk_tarihi { get; set; } = DateTime.Now.Date;
    public string sth_cari_srm_merkezi { get; set; } = string.Empty;
    public string sth_stok_srm_merkezi { get; set; } = string.Empty;
    /// <summary>
    /// Unset voucher date uses DorlariaStatic.MinDate, like the other empty dates.
    /// </summary>
    public DateTime sth_fis_tarihi { get; set; } = DorlariaStatic.MinDate;
    public int sth_fis_sirano { get; set; } = 0;
    public bool sth_vergisiz_fl { get; set; } = false;
    public double sth_maliyet_ana { get; set; } = 0;
    public double sth_maliyet_alternatif { get; set; } = 0;
    public double sth_maliyet_orjinal { get; set; } = 0;
    public int sth_adres_no { get; set; } = 1;
    public string sth_parti_kodu { get; set; } = string.Empty;
    public int sth_lot_no { get; set; } = 0;
    public Guid sth_kons_uid { get; set; } = Guid.Empty;
    public string sth_proje_kodu { get; set; } = string.Empty;
    public string sth_exim_kodu { get; set; } = string.Empty;
    public byte sth_otv_pntr { get; set; } = 0;
    public double sth_otv_vergi { get; set; } = 0;
    public double sth_brutagirlik { get; set; } = 0;
    public TicaretTuru sth_disticaret_turu { get; set; } = TicaretTuru.PerakendeYurtIciTicaret;
    public double sth_otvtutari { get; set; } = 0;
    public bool sth_otvvergisiz_fl { get; set; } = false;
    public byte sth_oiv_pntr { get; set; } = 0;
    public double sth_oiv_vergi { get; set; } = 0;
    public bool sth_oivvergisiz_fl { get; set; } = false;
    public int sth_fiyat_liste_no { get; set; } = 0;
    public double sth_oivtutari { get; set; } = 0;
    public TevkifatTuru sth_Tevkifat_turu { get; set; } = TevkifatTuru.OTVTevkifatYok;
    public int sth_nakliyedeposu { get; set; } = 0;
    public NakliyeDurumu sth_nakliyedurumu { get; set; } = NakliyeDurumu.Yolda;
    public Guid sth_yetkili_uid { get; set; } = Guid.Empty;
    public bool sth_taxfree_fl { get; set; } = false;
    public double sth_ilave_edilecek_kdv { get; set; } = 0;
    public string sth_ismerkezi_kodu { get; set; } = string.Empty;
    public string sth_HareketGrupKodu1 { get; set; } = string.Empty;
    public string sth_HareketGrupKodu2 { get; set; } = string.Empty;
    public string sth_HareketGrupKodu3 { get; set; } = string.Empty;
    /// <summary>
    /// The five measure values and sth_FormulMiktar are doubles starting at 0, and
    /// sth_FormulMiktarNo is a byte starting at 0.
    /// </summary>
    public double sth_Olcu1 { get; set; } = 0;
    public double sth_Olcu2 { get; set; } = 0;
    public double sth_Olcu3 { get; set; } = 0;
    public double sth_Olcu4 { get; set; } = 0;
    public double sth_Olcu5 { get; set; } = 0;
    public byte sth_FormulMiktarNo { get; set; } = 0;
    public double sth_FormulMiktar { get; set; } = 0;
    public byte sth_eirs_senaryo { get; set; } = 0;
    public byte sth_eirs_tipi { get; set; } = 0;
    public DateTime sth_teslim_tarihi { get; set; } = DorlariaStatic.MinDate;
    public bool sth_matbu_fl { get; set; } = false;
    public byte sth_satis_fiyat_doviz_cinsi { get; set; } = 0;
    /// <summary>
    /// The sales-price currency rate defaults to 1, matching the other rate defaults in this class.
    /// </summary>
    public double sth_satis_fiyat_doviz_kuru { get; set; } = 1;
    public string sth_eticaret_kanal_kodu { get; set; } = string.Empty;
}
