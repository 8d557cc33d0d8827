/*
 * Holds one company record as a flat set of public auto-properties with no methods. The properties
 * fall into a shared bookkeeping block (fir_Guid through fir_special3) followed by the company's
 * own table fields. Every property is initialised inline, so a plain new instance already has
 * defaults in place: empty strings rather than null, false flags, zero numbers unless another
 * literal is shown, MinDate for most dates and a fixed member for each enum. The static import of
 * DorlariaStatic is what lets MinDate appear unqualified below.
 */
using Microsoft.Data.SqlClient;
using QUASATEC.Core.Interfaces;
using static Domain.Dorlaria.Constants.DorlariaStatic;

namespace Domain.Dorlaria.Entities.V16;

/// <summary>
/// Each property is an independent get/set pair with no validation. Nothing keeps related
/// properties consistent with each other, such as the ten credit-risk slots or a date and its
/// matching flag; that is left to whoever fills the object.
/// </summary>
public class Company_V16 : IEntity
{
    #region Entity

    public Guid fir_Guid { get; set; } = Guid.Empty;
    public short fir_DBCno { get; set; } = 0;
    public int fir_SpecRECno { get; set; } = 0;
    public bool fir_iptal { get; set; } = false;
    /// <summary>
    /// fir_fileid starts at the fixed literal 107, while Country_V16 takes its counterpart from the
    /// DosyaNumaralari enum. Changing the literal here changes the value that every newly built
    /// instance reports.
    /// </summary>
    public short fir_fileid { get; set; } = 107;
    public bool fir_hidden { get; set; } = false;
    public bool fir_kilitli { get; set; } = false;
    public bool fir_degisti { get; set; } = false;
    public int fir_checksum { get; set; } = 0;
    /// <summary>
    /// The creator and last-updater both default to user 1. Country_V16 defaults the same pair to
    /// 0, so code comparing defaults across entities should not assume a single value.
    /// </summary>
    public short fir_create_user { get; set; } = 1;
    /// <summary>
    /// DateTime.Now is read separately by each initialiser, in local time, when an instance is
    /// built. The create and last-update stamps are therefore two readings and can differ by a few
    /// ticks on the same new object.
    /// </summary>
    public DateTime fir_create_date { get; set; } = DateTime.Now;
    public short fir_lastup_user { get; set; } = 1;
    public DateTime fir_lastup_date { get; set; } = DateTime.Now;
    /// <summary>
    /// The three special text slots start as empty strings, never null, like every string property
    /// in this class, so callers can use them without a null check until someone assigns null.
    /// </summary>
    public string fir_special1 { get; set; } = string.Empty;
    public string fir_special2 { get; set; } = string.Empty;
    public string fir_special3 { get; set; } = string.Empty;

    #endregion

    #region Table Fields

    /// <summary>
    /// The table fields start here. Numeric fields in this block default to 0 unless a different
    /// literal is shown, and strings default to empty.
    /// </summary>
    public int fir_sirano { get; set; } = 0;
    public string fir_unvan { get; set; } = string.Empty;
    public string fir_unvan2 { get; set; } = string.Empty;
    public string fir_TCkimlik { get; set; } = string.Empty;
    public string fir_Yazisma { get; set; } = string.Empty;
    public string fir_Bordro { get; set; } = string.Empty;
    public string fir_FHesapNo { get; set; } = string.Empty;
    public string fir_FVergiDaire { get; set; } = string.Empty;
    public string fir_FVergiNo { get; set; } = string.Empty;
    public string fir_FBolgeNo { get; set; } = string.Empty;
    /// <summary>
    /// fir_Muhtasar, fir_Isci and fir_Defter are plain booleans defaulting to false, so an unset
    /// value cannot be told apart from a deliberate false.
    /// </summary>
    public bool fir_Muhtasar { get; set; } = false;
    public bool fir_Isci { get; set; } = false;
    /// <summary>
    /// fir_BasTar defaults to the construction time, not MinDate. An unassigned value therefore
    /// looks like a real date and cannot be detected by comparing it with MinDate.
    /// </summary>
    public DateTime fir_BasTar { get; set; } = DateTime.Now;
    public string fir_Istigal { get; set; } = string.Empty;
    public bool fir_Defter { get; set; } = false;
    public string fir_TicSicilNo { get; set; } = string.Empty;
    /// <summary>
    /// Fifteen numbered flags, fir_IslIzn1 to fir_IslIzn15, all default to false. They are separate
    /// properties with no indexer, so code that treats them as a sequence has to address each name
    /// individually.
    /// </summary>
    public bool fir_IslIzn1 { get; set; } = false;
    public bool fir_IslIzn2 { get; set; } = false;
    public bool fir_IslIzn3 { get; set; } = false;
    public bool fir_IslIzn4 { get; set; } = false;
    public bool fir_IslIzn5 { get; set; } = false;
    public bool fir_IslIzn6 { get; set; } = false;
    public bool fir_IslIzn7 { get; set; } = false;
    public bool fir_IslIzn8 { get; set; } = false;
    public bool fir_IslIzn9 { get; set; } = false;
    public bool fir_IslIzn10 { get; set; } = false;
    public bool fir_IslIzn11 { get; set; } = false;
    public bool fir_IslIzn12 { get; set; } = false;
    public bool fir_IslIzn13 { get; set; } = false;
    public bool fir_IslIzn14 { get; set; } = false;
    public bool fir_IslIzn15 { get; set; } = false;
    /// <summary>
    /// Both values are bytes, so they hold 0 to 255, and both start at 0.
    /// </summary>
    public byte fir_SmmEntegrasyon { get; set; } = 0;
    public byte fir_Mali_Mus_firmasi { get; set; } = 0;
    public string fir_Iso_no { get; set; } = string.Empty;
    public string fir_maasBankaKod { get; set; } = string.Empty;
    /// <summary>
    /// MinDate comes from DorlariaStatic. Every date that means "not set yet" in this class uses it,
    /// so checks for an unset date should compare against MinDate, not default(DateTime).
    /// </summary>
    public DateTime fir_baslangic_tarihi { get; set; } = MinDate;
    public bool fir_OTVden_muaf { get; set; } = false;

    #region Kredi Risk Limiti

    /// <summary>
    /// Credit-risk settings repeat as ten numbered slots of five properties each:
    /// fir_krediriskyuzdeN, fir_krediriskneolacakN, fir_kredirisklimityuzdeNhesap,
    /// fir_kredirisklimityuzdeN and fir_kredirisklimittipiN. In every slot the limit percentage
    /// starts at 0, the hesap enum at GirileniAl and the limit type at KrediVeRiskLimitineDahil.
    /// The Dorlaria.Constants prefix resolves to Domain.Dorlaria.Constants through the enclosing
    /// Domain namespace.
    /// </summary>
    public double fir_krediriskyuzde1 { get; set; } = 100;
    /// <summary>
    /// Slot 1 is the only slot whose neolacak default is RiskVeKrediTutarinaDahil; slots 2 to 10
    /// all default to KrediTutarinaDahil.
    /// </summary>
    public Dorlaria.Constants.KrediRiskNeOlacak fir_krediriskneolacak1 { get; set; } = Dorlaria.Constants.KrediRiskNeOlacak.RiskVeKrediTutarinaDahil;
    public Dorlaria.Constants.KrediRiskLimitYuzdeHesabi fir_kredirisklimityuzde1hesap { get; set; } = Dorlaria.Constants.KrediRiskLimitYuzdeHesabi.GirileniAl;
    public double fir_kredirisklimityuzde1 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskLimitTipi fir_kredirisklimittipi1 { get; set; } = Dorlaria.Constants.KrediRiskLimitTipi.KrediVeRiskLimitineDahil;

    /// <summary>
    /// Slots 2 to 7 copy slot 1's shape and its percentage of 100, differing from it only in the
    /// neolacak default.
    /// </summary>
    public double fir_krediriskyuzde2 { get; set; } = 100;
    public Dorlaria.Constants.KrediRiskNeOlacak fir_krediriskneolacak2 { get; set; } = Dorlaria.Constants.KrediRiskNeOlacak.KrediTutarinaDahil;
    public Dorlaria.Constants.KrediRiskLimitYuzdeHesabi fir_kredirisklimityuzde2hesap { get; set; } = Dorlaria.Constants.KrediRiskLimitYuzdeHesabi.GirileniAl;
    public double fir_kredirisklimityuzde2 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskLimitTipi fir_kredirisklimittipi2 { get; set; } = Dorlaria.Constants.KrediRiskLimitTipi.KrediVeRiskLimitineDahil;

    public double fir_krediriskyuzde3 { get; set; } = 100;
    public Dorlaria.Constants.KrediRiskNeOlacak fir_krediriskneolacak3 { get; set; } = Dorlaria.Constants.KrediRiskNeOlacak.KrediTutarinaDahil;
    public Dorlaria.Constants.KrediRiskLimitYuzdeHesabi fir_kredirisklimityuzde3hesap { get; set; } = Dorlaria.Constants.KrediRiskLimitYuzdeHesabi.GirileniAl;
    public double fir_kredirisklimityuzde3 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskLimitTipi fir_kredirisklimittipi3 { get; set; } = Dorlaria.Constants.KrediRiskLimitTipi.KrediVeRiskLimitineDahil;

    public double fir_krediriskyuzde4 { get; set; } = 100;
    public Dorlaria.Constants.KrediRiskNeOlacak fir_krediriskneolacak4 { get; set; } = Dorlaria.Constants.KrediRiskNeOlacak.KrediTutarinaDahil;
    public Dorlaria.Constants.KrediRiskLimitYuzdeHesabi fir_kredirisklimityuzde4hesap { get; set; } = Dorlaria.Constants.KrediRiskLimitYuzdeHesabi.GirileniAl;
    public double fir_kredirisklimityuzde4 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskLimitTipi fir_kredirisklimittipi4 { get; set; } = Dorlaria.Constants.KrediRiskLimitTipi.KrediVeRiskLimitineDahil;

    public double fir_krediriskyuzde5 { get; set; } = 100;
    public Dorlaria.Constants.KrediRiskNeOlacak fir_krediriskneolacak5 { get; set; } = Dorlaria.Constants.KrediRiskNeOlacak.KrediTutarinaDahil;
    public Dorlaria.Constants.KrediRiskLimitYuzdeHesabi fir_kredirisklimityuzde5hesap { get; set; } = Dorlaria.Constants.KrediRiskLimitYuzdeHesabi.GirileniAl;
    public double fir_kredirisklimityuzde5 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskLimitTipi fir_kredirisklimittipi5 { get; set; } = Dorlaria.Constants.KrediRiskLimitTipi.KrediVeRiskLimitineDahil;

    public double fir_krediriskyuzde6 { get; set; } = 100;
    public Dorlaria.Constants.KrediRiskNeOlacak fir_krediriskneolacak6 { get; set; } = Dorlaria.Constants.KrediRiskNeOlacak.KrediTutarinaDahil;
    public Dorlaria.Constants.KrediRiskLimitYuzdeHesabi fir_kredirisklimityuzde6hesap { get; set; } = Dorlaria.Constants.KrediRiskLimitYuzdeHesabi.GirileniAl;
    public double fir_kredirisklimityuzde6 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskLimitTipi fir_kredirisklimittipi6 { get; set; } = Dorlaria.Constants.KrediRiskLimitTipi.KrediVeRiskLimitineDahil;

    public double fir_krediriskyuzde7 { get; set; } = 100;
    public Dorlaria.Constants.KrediRiskNeOlacak fir_krediriskneolacak7 { get; set; } = Dorlaria.Constants.KrediRiskNeOlacak.KrediTutarinaDahil;
    public Dorlaria.Constants.KrediRiskLimitYuzdeHesabi fir_kredirisklimityuzde7hesap { get; set; } = Dorlaria.Constants.KrediRiskLimitYuzdeHesabi.GirileniAl;
    public double fir_kredirisklimityuzde7 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskLimitTipi fir_kredirisklimittipi7 { get; set; } = Dorlaria.Constants.KrediRiskLimitTipi.KrediVeRiskLimitineDahil;

    /// <summary>
    /// From slot 8 onward the percentage drops to 0. Slots 1 to 7 start at 100 and slots 8, 9 and
    /// 10 at 0, so the first seven slots and the last three begin from different values.
    /// </summary>
    public double fir_krediriskyuzde8 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskNeOlacak fir_krediriskneolacak8 { get; set; } = Dorlaria.Constants.KrediRiskNeOlacak.KrediTutarinaDahil;
    public Dorlaria.Constants.KrediRiskLimitYuzdeHesabi fir_kredirisklimityuzde8hesap { get; set; } = Dorlaria.Constants.KrediRiskLimitYuzdeHesabi.GirileniAl;
    public double fir_kredirisklimityuzde8 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskLimitTipi fir_kredirisklimittipi8 { get; set; } = Dorlaria.Constants.KrediRiskLimitTipi.KrediVeRiskLimitineDahil;

    public double fir_krediriskyuzde9 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskNeOlacak fir_krediriskneolacak9 { get; set; } = Dorlaria.Constants.KrediRiskNeOlacak.KrediTutarinaDahil;
    public Dorlaria.Constants.KrediRiskLimitYuzdeHesabi fir_kredirisklimityuzde9hesap { get; set; } = Dorlaria.Constants.KrediRiskLimitYuzdeHesabi.GirileniAl;
    public double fir_kredirisklimityuzde9 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskLimitTipi fir_kredirisklimittipi9 { get; set; } = Dorlaria.Constants.KrediRiskLimitTipi.KrediVeRiskLimitineDahil;

    public double fir_krediriskyuzde10 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskNeOlacak fir_krediriskneolacak10 { get; set; } = Dorlaria.Constants.KrediRiskNeOlacak.KrediTutarinaDahil;
    public Dorlaria.Constants.KrediRiskLimitYuzdeHesabi fir_kredirisklimityuzde10hesap { get; set; } = Dorlaria.Constants.KrediRiskLimitYuzdeHesabi.GirileniAl;
    public double fir_kredirisklimityuzde10 { get; set; } = 0;
    public Dorlaria.Constants.KrediRiskLimitTipi fir_kredirisklimittipi10 { get; set; } = Dorlaria.Constants.KrediRiskLimitTipi.KrediVeRiskLimitineDahil;

    #endregion

    public string fir_def_kasakodu { get; set; } = string.Empty;
    /// <summary>
    /// fir_isletmetipi starts at MalKarHaddiToptanci. Like the other enum properties here, the
    /// default is a named member, not the enum's zero value, unless that member happens to be zero.
    /// </summary>
    public Dorlaria.Constants.FirmaIsletmeTipi fir_isletmetipi { get; set; } = Dorlaria.Constants.FirmaIsletmeTipi.MalKarHaddiToptanci;
    public string fir_isletmefaliyetturu { get; set; } = string.Empty;
    public bool fir_kdvucaylik { get; set; } = false;
    public string fir_EAN_kodu { get; set; } = string.Empty;
    /// <summary>
    /// fir_mukellefiyet is a byte defaulting to 0, limiting it to 0 to 255.
    /// </summary>
    public byte fir_mukellefiyet { get; set; } = 0;
    public string fir_kan_kab_ed_gider_kodu { get; set; } = string.Empty;
    public string fir_web_sayfasi { get; set; } = string.Empty;
    public string fir_web_kullanici_adi { get; set; } = string.Empty;
    public string fir_web_kullanici_sifresi { get; set; } = string.Empty;
    public string fir_web_musteri_no { get; set; } = string.Empty;
    public bool fir_OIVden_muaf { get; set; } = false;
    public string fir_maassistemikodu { get; set; } = string.Empty;
    public string fir_genel_email { get; set; } = string.Empty;
    public string fir_nace_kodu { get; set; } = string.Empty;
    public string fir_mali_muhur_sifre { get; set; } = string.Empty;
    public int fir_zaman_damgasi_kullanici { get; set; } = 0;
    public string fir_zaman_damgasi_sifre { get; set; } = string.Empty;
    public string fir_edefter_sube_adi { get; set; } = string.Empty;
    public int fir_edefter_sube_no { get; set; } = 0;
    public DateTime fir_edefter_baslangic { get; set; } = MinDate;
    /// <summary>
    /// fir_edefter_max_boyut is one of the few table fields with a non-zero numeric default, 200.
    /// Code reading a fresh instance gets 200, not 0.
    /// </summary>
    public int fir_edefter_max_boyut { get; set; } = 200;
    /// <summary>
    /// fir_edefter_doviz_tipi starts at AnaDoviziTL and fir_edefter_aktif_grup at 0.
    /// </summary>
    public Dorlaria.Constants.EDefterDovizTipi fir_edefter_doviz_tipi { get; set; } = Dorlaria.Constants.EDefterDovizTipi.AnaDoviziTL;
    public byte fir_edefter_aktif_grup { get; set; } = 0;
    public string fir_tuik_isyerikayitno { get; set; } = string.Empty;
    public DateTime fir_efatura_baslangic { get; set; } = MinDate;
    public DateTime fir_earsiv_baslangic { get; set; } = MinDate;
    public string fir_KEP_adresi { get; set; } = string.Empty;
    public string fir_Ticaret_Sicil_Mudurlugu { get; set; } = string.Empty;
    public string fir_edefter_smm_kodu { get; set; } = string.Empty;
    public string fir_edefter_ymm_kodu { get; set; } = string.Empty;
    public string fir_edefter_nace_kodu { get; set; } = string.Empty;
    /// <summary>
    /// fir_TasfiyeTarihi and the flag fir_tasfiye_hali_firmasi_mi are separate properties. Setting
    /// one does not change the other, so the date can be MinDate while the flag is true, or the
    /// reverse.
    /// </summary>
    public DateTime fir_TasfiyeTarihi { get; set; } = MinDate;
    public string fir_muhasebe_yetkilisi { get; set; } = string.Empty;
    public string fir_edefter_yetkilisi { get; set; } = string.Empty;
    /// <summary>
    /// fir_mali_muhur_tipi defaults to the Akis member, and the matching driver string
    /// fir_mali_muhur_surucusu starts empty.
    /// </summary>
    public Dorlaria.Constants.MaliMuhurTipi fir_mali_muhur_tipi { get; set; } = Dorlaria.Constants.MaliMuhurTipi.Akis;
    public string fir_mali_muhur_surucusu { get; set; } = string.Empty;
    /// <summary>
    /// fir_edefter_sube_defteri_mi defaults to false and is not linked to fir_edefter_sube_adi or
    /// fir_edefter_sube_no, which start empty and 0.
    /// </summary>
    public bool fir_edefter_sube_defteri_mi { get; set; } = false;
    public string fir_dorlaria_web_servis_kodu { get; set; } = string.Empty;
    public string fir_uyelik_hopi_firma_kodu { get; set; } = string.Empty;
    public string fir_uyelik_hopi_kullanici { get; set; } = string.Empty;
    public string fir_uyelik_hopi_sifre { get; set; } = string.Empty;
    public bool fir_tasfiye_hali_firmasi_mi { get; set; } = false;
    public string fir_smtp_host { get; set; } = string.Empty;
    /// <summary>
    /// A new instance has an empty host, port 0 and SSL off, so no SMTP endpoint is configured
    /// until these fields are assigned.
    /// </summary>
    public int fir_smtp_port { get; set; } = 0;
    public bool fir_smtp_enable_ssl { get; set; } = false;
    public string fir_smtp_username { get; set; } = string.Empty;
    public string fir_smtp_sifre { get; set; } = string.Empty;
    /// <summary>
    /// These three enum properties all start at their Tanimsiz member.
    /// </summary>
    public Dorlaria.Constants.BaslangicTarihiTipi fir_BaslangicTarihiTipi { get; set; } = Dorlaria.Constants.BaslangicTarihiTipi.Tanimsiz;
    public Dorlaria.Constants.BitisTarihiTipi fir_BitisTarihiTipi { get; set; } = Dorlaria.Constants.BitisTarihiTipi.Tanimsiz;
    public Dorlaria.Constants.VergiDetayTipi fir_VergiDetayTipi { get; set; } = Dorlaria.Constants.VergiDetayTipi.Tanimsiz;
    public string fir_SMMDefterBeyanApiKey { get; set; } = string.Empty;
    public string fir_SMMDefterBeyanApiSecret { get; set; } = string.Empty;
    /// <summary>
    /// fir_DefterBeyanTipi and fir_defterbeyan_versiyon are both bytes that start at 0, so each
    /// holds values from 0 to 255.
    /// </summary>
    public byte fir_DefterBeyanTipi { get; set; } = 0;
    public bool fir_utssisteminekayitlimi { get; set; } = false;
    public string fir_utskurumno { get; set; } = string.Empty;
    public string fir_tescil_noktasi { get; set; } = string.Empty;
    /// <summary>
    /// Both DefterBeyan start dates use MinDate, unlike fir_BasTar and fir_sinyal_tarihi, which
    /// default to the construction time.
    /// </summary>
    public DateTime fir_DefBeyAmorDef_baslangic { get; set; } = MinDate;
    public DateTime fir_DefBeyStokDef_baslangic { get; set; } = MinDate;
    /// <summary>
    /// fir_EBasvuruTakipSayfaNo starts at 6 rather than 0 and, as a byte, cannot exceed 255.
    /// </summary>
    public byte fir_EBasvuruTakipSayfaNo { get; set; } = 6;
    public byte fir_posetucaylik { get; set; } = 0;
    public byte fir_EDefterSaklamaSorguDurumu { get; set; } = 0;
    /// <summary>
    /// The integration flag defaults to false and is independent of fir_IKUser and fir_IKPassword,
    /// which start empty.
    /// </summary>
    public bool fir_IKPortalEntegrasyon_fl { get; set; } = false;
    public string fir_IKUser { get; set; } = string.Empty;
    public string fir_IKPassword { get; set; } = string.Empty;
    public bool fir_turizmucaylik { get; set; } = false;
    public bool fir_edefterucaylik { get; set; } = false;
    public int fir_idm_id { get; set; } = 0;
    /// <summary>
    /// fir_muhsgk_1003B_fl is a plain flag that defaults to false.
    /// </summary>
    public bool fir_muhsgk_1003B_fl { get; set; } = false;
    public DateTime fir_eMustahsil_baslangic { get; set; } = MinDate;
    public DateTime fir_eSMMM_baslangic { get; set; } = MinDate;
    public DateTime fir_eirsaliye_baslangic { get; set; } = MinDate;
    public int fir_parasut_firmaid { get; set; } = 0;
    public string fir_parasut_username { get; set; } = string.Empty;
    public string fir_parasut_password { get; set; } = string.Empty;
    /// <summary>
    /// fir_sinyal_tarihi defaults to DateTime.Now when the instance is built, like fir_BasTar. An
    /// untouched object therefore carries the moment it was created, not MinDate.
    /// </summary>
    public DateTime fir_sinyal_tarihi { get; set; } = DateTime.Now;
    public string fir_TAKEP_username { get; set; } = string.Empty;
    public string fir_TAKEP_password { get; set; } = string.Empty;
    public string fir_earsivportal_kullaniciadi { get; set; } = string.Empty;
    public string fir_earsivportal_sifre { get; set; } = string.Empty;
    public byte fir_defterbeyan_versiyon { get; set; } = 0;
    /// <summary>
    /// The automatic-backup flag starts false, and its folder path fir_EDefterOtomatikGIBKlasor
    /// starts as an empty string.
    /// </summary>
    public bool fir_EDefterOtomatikGIByedek_fl { get; set; } = false;
    public string fir_EDefterOtomatikGIBKlasor { get; set; } = string.Empty;
    /// <summary>
    /// The three FintechID strings are numbered slots with no shared container, and each one starts
    /// empty.
    /// </summary>
    public string fir_FintechID1 { get; set; } = string.Empty;
    public string fir_FintechID2 { get; set; } = string.Empty;
    public string fir_FintechID3 { get; set; } = string.Empty;
    /// <summary>
    /// The integer account id starts at 0, and the username and password that follow start empty.
    /// </summary>
    public int fir_bizmu_firmaid { get; set; } = 0;
    public string fir_bizmu_username { get; set; } = string.Empty;
    public string fir_bizmu_password { get; set; } = string.Empty;


    #endregion
}
