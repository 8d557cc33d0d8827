/*
 * Holds one current-account movement as a flat set of public settable properties, each with an
 * initialiser, so a new instance is a complete default record with no null strings. The class
 * computes and validates nothing: callers set the values they need and pass the object on as an
 * IEntity. Defaults come in three kinds. Audit and document dates are read from the clock when the
 * object is constructed. Dates with no value use the DorlariaStatic.MinDate sentinel. Everything
 * else gets a fixed number, an empty string or a named enum member.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V17;

/// <summary>
/// There is no constructor and no method, so these initialisers run in declaration order on every
/// new. Values a caller passes in an object initialiser are applied afterwards and replace the
/// matching defaults.
/// </summary>
public class CurrentAccountTransaction_V17 : IEntity
{
    /// <summary>
    /// Starts as Guid.Empty and nothing in the class generates a value. Two freshly built instances
    /// therefore compare equal on this property until a caller assigns one.
    /// </summary>
    public Guid cha_Guid { get; set; } = Guid.Empty;
    public short cha_DBCno { get; set; } = 0;
    public int cha_SpecRecNo { get; set; } = 0;
    public bool cha_iptal { get; set; } = false;
    /// <summary>
    /// Defaults to 51, while StockTransaction_V17 defaults its matching property to 16; neither
    /// number is derived from anything in these classes.
    /// </summary>
    public short cha_fileid { get; set; } = 51;
    public bool cha_hidden { get; set; } = false;
    public bool cha_kilitli { get; set; } = false;
    public bool cha_degisti { get; set; } = false;
    public int cha_CheckSum { get; set; } = 0;
    /// <summary>
    /// The creation and last-update pairs default to user 1 and to DateTime.Now. Each initialiser
    /// reads the clock separately, so on one instance the two timestamps can differ by a few ticks.
    /// Both are local time and include the time of day.
    /// </summary>
    public short cha_create_user { get; set; } = 1;
    public DateTime cha_create_date { get; set; } = DateTime.Now;
    public short cha_lastup_user { get; set; } = 1;
    public DateTime cha_lastup_date { get; set; } = DateTime.Now;
    public string cha_special1 { get; set; } = string.Empty;
    public string cha_special2 { get; set; } = string.Empty;
    public string cha_special3 { get; set; } = string.Empty;
    public int cha_firmano { get; set; } = 0;
    public int cha_subeno { get; set; } = 0;
    /// <summary>
    /// Enum properties start at a named member rather than at the enum's zero value, so a default
    /// instance reads as that member whatever number it has.
    /// </summary>
    public CariHareketEvrakTipi cha_evrak_tip { get; set; } = CariHareketEvrakTipi.AlisFaturasi;
    /// <summary>
    /// The document number is a string series plus an int sequence; cha_ebelgeno_seri and
    /// cha_ebelgeno_sira further down follow the same split.
    /// </summary>
    public string cha_evrakno_seri { get; set; } = string.Empty;
    public int cha_evrakno_sira { get; set; } = 0;
    public int cha_satir_no { get; set; } = 0;
    /// <summary>
    /// Unlike the audit stamps, cha_tarihi and cha_belge_tarih take DateTime.Now.Date, which keeps
    /// the day and zeroes the time. An instance built at 14:35 holds 00:00 of that same day in
    /// both.
    /// </summary>
    public DateTime cha_tarihi { get; set; } = DateTime.Now.Date;
    public CariHareketHareketTipi cha_tip { get; set; } = CariHareketHareketTipi.Borc;
    public CariHareketHareketCinsi cha_cinsi { get; set; } = CariHareketHareketCinsi.Nakit;
    public NormalIade cha_normal_Iade { get; set; } = NormalIade.Normal;
    public CariHareketPozisyonu cha_tpoz { get; set; } = CariHareketPozisyonu.Acik;
    public TicaretTuru cha_ticaret_turu { get; set; } = TicaretTuru.PerakendeYurtIciTicaret;
    public string cha_belge_no { get; set; } = string.Empty;
    public DateTime cha_belge_tarih { get; set; } = DateTime.Now.Date;
    public string cha_aciklama { get; set; } = string.Empty;
    public string cha_satici_kodu { get; set; } = string.Empty;
    public string cha_EXIMkodu { get; set; } = string.Empty;
    public string cha_projekodu { get; set; } = string.Empty;
    public string cha_yat_tes_kodu { get; set; } = string.Empty;
    public CariCinsi cha_cari_cins { get; set; } = CariCinsi.AcikHesap;
    public string cha_kod { get; set; } = string.Empty;
    public string cha_ciro_cari_kodu { get; set; } = string.Empty;
    public byte cha_d_cins { get; set; } = 0;
    /// <summary>
    /// cha_d_kur and cha_karsid_kur default to 1, but cha_altd_kur defaults to 0. An amount of 250
    /// multiplied by an unset cha_altd_kur gives 0, not 250.
    /// </summary>
    public double cha_d_kur { get; set; } = 1;
    public double cha_altd_kur { get; set; } = 0;
    public byte cha_grupno { get; set; } = 0;
    public string cha_srmrkkodu { get; set; } = string.Empty;
    public HesapHizmetCinsleri cha_kasa_hizmet { get; set; } = HesapHizmetCinsleri.Carimiz;
    public string cha_kasa_hizkod { get; set; } = string.Empty;
    public byte cha_karsidcinsi { get; set; } = 0;
    public double cha_karsid_kur { get; set; } = 1;
    public byte cha_karsidgrupno { get; set; } = 0;
    public string cha_karsisrmrkkodu { get; set; } = string.Empty;
    /// <summary>
    /// Quantities and amounts are doubles, so they follow binary floating-point rounding. For
    /// example, 0.1 + 0.2 does not equal 0.3 exactly, so derived totals should be compared with a
    /// tolerance.
    /// </summary>
    public double cha_miktari { get; set; } = 0;
    public double cha_meblag { get; set; } = 0;
    public double cha_birimfiyat { get; set; } = 0;
    public double cha_aratoplam { get; set; } = 0;
    public int cha_vade { get; set; } = 0;
    public double cha_Vade_Farki_Yuz { get; set; } = 0;
    public double cha_ft_iskonto1 { get; set; } = 0;
    public double cha_ft_iskonto2 { get; set; } = 0;
    public double cha_ft_iskonto3 { get; set; } = 0;
    public double cha_ft_iskonto4 { get; set; } = 0;
    public double cha_ft_iskonto5 { get; set; } = 0;
    public double cha_ft_iskonto6 { get; set; } = 0;
    public double cha_ft_masraf1 { get; set; } = 0;
    public double cha_ft_masraf2 { get; set; } = 0;
    public double cha_ft_masraf3 { get; set; } = 0;
    public double cha_ft_masraf4 { get; set; } = 0;
    /// <summary>
    /// cha_isk_mas1 to cha_isk_mas10 are plain bytes here, while StockTransaction_V17 types its ten
    /// matching properties as IskontoMasrafTipi. Copying a value from one class to the other needs
    /// an explicit cast.
    /// </summary>
    public byte cha_isk_mas1 { get; set; } = 0;
    public byte cha_isk_mas2 { get; set; } = 0;
    public byte cha_isk_mas3 { get; set; } = 0;
    public byte cha_isk_mas4 { get; set; } = 0;
    public byte cha_isk_mas5 { get; set; } = 0;
    public byte cha_isk_mas6 { get; set; } = 0;
    public byte cha_isk_mas7 { get; set; } = 0;
    public byte cha_isk_mas8 { get; set; } = 0;
    public byte cha_isk_mas9 { get; set; } = 0;
    public byte cha_isk_mas10 { get; set; } = 0;
    public bool cha_sat_iskmas1 { get; set; } = false;
    public bool cha_sat_iskmas2 { get; set; } = false;
    public bool cha_sat_iskmas3 { get; set; } = false;
    public bool cha_sat_iskmas4 { get; set; } = false;
    public bool cha_sat_iskmas5 { get; set; } = false;
    public bool cha_sat_iskmas6 { get; set; } = false;
    public bool cha_sat_iskmas7 { get; set; } = false;
    public bool cha_sat_iskmas8 { get; set; } = false;
    public bool cha_sat_iskmas9 { get; set; } = false;
    public bool cha_sat_iskmas10 { get; set; } = false;
    public double cha_yuvarlama { get; set; } = 0;
    public byte cha_StFonPntr { get; set; } = 0;
    public double cha_stopaj { get; set; } = 0;
    public double cha_savsandesfonu { get; set; } = 0;
    public double cha_avansmak_damgapul { get; set; } = 0;
    public byte cha_vergipntr { get; set; } = 0;
    public bool cha_vergisiz_fl { get; set; } = false;
    public double cha_otvtutari { get; set; } = 0;
    public bool cha_otvvergisiz_fl { get; set; } = false;
    public byte cha_oiv_pntr { get; set; } = 0;
    public double cha_oivtutari { get; set; } = 0;
    public double cha_oiv_vergi { get; set; } = 0;
    public bool cha_oivergisiz_fl { get; set; } = false;
    /// <summary>
    /// Dates with no meaningful value use DorlariaStatic.MinDate rather than DateTime.MinValue or
    /// null. Code that checks "unset" should compare against that constant.
    /// </summary>
    public DateTime cha_fis_tarih { get; set; } = DorlariaStatic.MinDate;
    public int cha_fis_sirano { get; set; } = 0;
    public string cha_trefno { get; set; } = string.Empty;
    public SenetCekPozisyonu cha_sntck_poz { get; set; } = SenetCekPozisyonu.Portfoyde;
    public DateTime cha_reftarihi { get; set; } = DorlariaStatic.MinDate;
    public byte cha_istisnakodu { get; set; } = 0;
    public byte cha_pos_hareketi { get; set; } = 0;
    /// <summary>
    /// These three flags are bytes, unlike the bool _fl properties elsewhere in the class. They
    /// default to 0 and will accept any value from 0 to 255.
    /// </summary>
    public byte cha_meblag_ana_doviz_icin_gecersiz_fl { get; set; } = 0;
    public byte cha_meblag_alt_doviz_icin_gecersiz_fl { get; set; } = 0;
    public byte cha_meblag_orj_doviz_icin_gecersiz_fl { get; set; } = 0;
    public Guid cha_sip_uid { get; set; } = Guid.Empty;
    public Guid cha_kirahar_uid { get; set; } = Guid.Empty;
    public DateTime cha_vardiya_tarihi { get; set; } = DorlariaStatic.MinDate;
    public byte cha_vardiya_no { get; set; } = 0;
    public VardiyaEvrakTipi cha_vardiya_evrak_ti { get; set; } = VardiyaEvrakTipi.HizmetSatisi;
    public EFaturaCinsi cha_ebelge_turu { get; set; } = EFaturaCinsi.TemelFatura;
    public double cha_tevkifat_toplam { get; set; } = 0;
    public EIslemTuru cha_e_islem_turu { get; set; } = EIslemTuru.Tanimsiz;
    public FaturaBelgeTuru cha_fatura_belge_turu { get; set; } = FaturaBelgeTuru.Fatura;
    public string cha_diger_belge_adi { get; set; } = string.Empty;
    /// <summary>
    /// cha_uuid is a string, not a Guid. It is initialised from Guid.Empty.ToString(), which
    /// produces the 36-character hyphenated form, so a test for an unset value must compare against
    /// that text rather than against Guid.Empty.
    /// </summary>
    public string cha_uuid { get; set; } = Guid.Empty.ToString();
    /// <summary>
    /// The address number defaults to 1, not 0, as does sth_adres_no on the stock movement class.
    /// </summary>
    public int cha_adres_no { get; set; } = 1;
    public double cha_vergifon_toplam { get; set; } = 0;
    public DateTime cha_ilk_belge_tarihi { get; set; } = DorlariaStatic.MinDate;
    public double cha_ilk_belge_doviz_kuru { get; set; } = 0;
    public string cha_HareketGrupKodu1 { get; set; } = string.Empty;
    public string cha_HareketGrupKodu2 { get; set; } = string.Empty;
    public string cha_HareketGrupKodu3 { get; set; } = string.Empty;
    public string cha_ebelgeno_seri { get; set; } = string.Empty;
    public int cha_ebelgeno_sira { get; set; } = 0;
    public string cha_hubid { get; set; } = string.Empty;
    public string cha_hubglbid { get; set; } = string.Empty;
    public string cha_disyazilimid { get; set; } = string.Empty;
    public byte cha_disyazilim_tip { get; set; } = 0;
    public byte cha_bsba_e_belge_mi { get; set; } = 0;
    public string cha_eticaret_kanal_kodu { get; set; } = string.Empty;
    public short cha_hizli_satis_kasa_no { get; set; } = 0;
    public EBelgeIslemTuru cha_ebelge_Islemturu { get; set; } = EBelgeIslemTuru.Tanimsiz;
    public bool cha_tevkifat_sifirlandi_fl { get; set; } = false;
    /// <summary>
    /// cha_vergi1 to cha_vergi20 and cha_ilave_edilecek_kdv1 to cha_ilave_edilecek_kdv20 are two
    /// parallel groups of twenty doubles, all starting at 0. They are numbered from 1, so code that
    /// loops over them by name must run from 1 through 20.
    /// </summary>
    public double cha_vergi1 { get; set; } = 0;
    public double cha_vergi2 { get; set; } = 0;
    public double cha_vergi3 { get; set; } = 0;
    public double cha_vergi4 { get; set; } = 0;
    public double cha_vergi5 { get; set; } = 0;
    public double cha_vergi6 { get; set; } = 0;
    public double cha_vergi7 { get; set; } = 0;
    public double cha_vergi8 { get; set; } = 0;
    public double cha_vergi9 { get; set; } = 0;
    public double cha_vergi10 { get; set; } = 0;
    public double cha_vergi11 { get; set; } = 0;
    public double cha_vergi12 { get; set; } = 0;
    public double cha_vergi13 { get; set; } = 0;
    public double cha_vergi14 { get; set; } = 0;
    public double cha_vergi15 { get; set; } = 0;
    public double cha_vergi16 { get; set; } = 0;
    public double cha_vergi17 { get; set; } = 0;
    public double cha_vergi18 { get; set; } = 0;
    public double cha_vergi19 { get; set; } = 0;
    public double cha_vergi20 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv1 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv2 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv3 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv4 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv5 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv6 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv7 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv8 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv9 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv10 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv11 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv12 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv13 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv14 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv15 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv16 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv17 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv18 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv19 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv20 { get; set; } = 0;
}
