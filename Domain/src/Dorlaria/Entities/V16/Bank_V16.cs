/*
 * Holds one row of bank account data as a flat set of settable properties, each starting from a
 * fixed default, so a freshly constructed instance is already fully populated without any
 * constructor logic. The class implements IEntity and is tagged with a database object name, and
 * every property carries the ban_ prefix. No property validates, derives or depends on another, so
 * any rule on lengths, code formats or consistency between related fields has to be kept by the
 * code that fills and saves an instance.
 */
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Attributes;

namespace Domain.Dorlaria.Entities.V16
{
    /// <summary>
    /// The string given to DatabaseObject is the only place this type names its database object;
    /// the property names carry the per-column naming on their own.
    /// </summary>
    [DatabaseObject("TBLBANKALAR")]
    public class Bank_V16 : IEntity
    {
        /// <summary>
        /// Starts as Guid.Empty, so a new instance has no distinct identifier until a caller
        /// assigns one.
        /// </summary>
        public Guid ban_Guid { get; set; } = Guid.Empty;

        public short ban_DBCno { get; set; } = 0;

        public int ban_SpecRECNo { get; set; } = 0;
        public bool ban_iptal { get; set; } = false;
        /// <summary>
        /// The default comes from casting a DosyaNumaralari member to short, so the stored number
        /// follows that enum's underlying value, and renumbering the enum changes what new
        /// instances carry.
        /// </summary>
        public short ban_fileid { get; set; } = (short)DosyaNumaralari.Banka;
        public bool ban_hidden { get; set; } = false;
        public bool ban_kilitli { get; set; } = false;
        public bool ban_degisti { get; set; } = false;

        public int ban_CheckSum { get; set; } = 0;
        /// <summary>
        /// New instances record user 2 as both creator and last updater; the other entities here
        /// use their own default user numbers (4, 1, 0), so this default is per type and not
        /// shared.
        /// </summary>
        public short ban_create_user { get; set; } = 2;
        /// <summary>
        /// Each DateTime.Now initializer is read separately at construction in local time, so a new
        /// instance's create and last-update stamps can differ by a few ticks and follow the
        /// machine's time zone.
        /// </summary>
        public DateTime ban_create_date { get; set; } = DateTime.Now;
        public short ban_lastup_user { get; set; } = 2;
        public DateTime ban_lastup_date { get; set; } = DateTime.Now;
        public string ban_special1 { get; set; } = string.Empty;
        public string ban_special2 { get; set; } = string.Empty;
        public string ban_special3 { get; set; } = string.Empty;

        public string ban_kod { get; set; } = string.Empty;

        public string ban_ismi { get; set; } = string.Empty;

        public string ban_sube { get; set; } = string.Empty;

        public string ban_SwiftKodu { get; set; } = string.Empty;

        public string ban_IBANKodu { get; set; } = string.Empty;

        public string ban_hesapno { get; set; } = string.Empty;

        public int ban_firma_no { get; set; } = 0;

        public BankaHesapTipi ban_hesap_tip { get; set; } = BankaHesapTipi.Mevduat;

        public MevduatCinsi ban_mevduat_tip { get; set; } = MevduatCinsi.VadesizTicari;

        public KrediCinsi ban_kredi_tip { get; set; } = KrediCinsi.KisaVadeliAcikKredi;

        /// <summary>
        /// From here through ban_tem_muh_kod the code strings default to fixed non-empty literals,
        /// unlike nearly every other string in the class, so a new instance already has them
        /// filled; several share the same literal, for example ban_tah_cek_muh_kod and
        /// ban_tem_cek_muh_kod.
        /// </summary>
        public string ban_muh_kod { get; set; } = "102";

        public string ban_ver_cek_muh_kod { get; set; } = "103";

        public string ban_tah_cek_muh_kod { get; set; } = "101";

        public string ban_tah_sen_muh_kod { get; set; } = "121";

        public string ban_tem_cek_muh_kod { get; set; } = "101";

        public string ban_tem_sen_muh_kod { get; set; } = "121";

        public string ban_mus_krdrkart_muh_kod { get; set; } = "101";

        public string ban_frm_krdrkart_muh_kod { get; set; } = "103";

        public string ban_must_havale_sozu_muh_kodu { get; set; } = "101";

        public string ban_firma_havale_emri_muh_kodu { get; set; } = "103";

        public string ban_tem_muh_kod { get; set; } = "102";

        public byte ban_doviz_cinsi { get; set; } = 0;

        /// <summary>
        /// The only double here that starts non-zero, so every new instance carries 25 unless the
        /// caller overrides it, while ban_kredi_tavan and ban_risk_tavan start at 0.
        /// </summary>
        public double ban_vade_fark_yuzde { get; set; } = 25;

        public double ban_kredi_tavan { get; set; } = 0;
        public double ban_risk_tavan { get; set; } = 0;
        public bool ban_nakakincelenmesi { get; set; } = false;

        public string ban_TCMB_Kodu { get; set; } = string.Empty;

        public string ban_TCMB_Sube_Kodu { get; set; } = string.Empty;

        public string ban_TCMB_Il_kodu { get; set; } = string.Empty;

        public string ban_musteri_no { get; set; } = string.Empty;

        /// <summary>
        /// Both values are bytes, limited to 0 through 255; casting a wider integer into them wraps
        /// silently in an unchecked context, for example 300 becomes 44.
        /// </summary>
        public byte ban_Ayni_banka_tahsil_suresi { get; set; } = 0;
        public byte ban_baska_banka_tahsil_suresi { get; set; } = 0;

        /// <summary>
        /// The three HesapHizmetCinsleri properties all default to Carimiz, and each sits beside a
        /// string field that starts empty.
        /// </summary>
        public HesapHizmetCinsleri ban_odul_katkisi_hesap_cinsi { get; set; } = HesapHizmetCinsleri.Carimiz;

        public string ban_odul_katkisi_hesabi { get; set; } = string.Empty;

        public HesapHizmetCinsleri ban_servis_komisyon_hesap_cinsi { get; set; } = HesapHizmetCinsleri.Carimiz;

        public string ban_servis_komisyon_hesabi { get; set; } = string.Empty;

        public HesapHizmetCinsleri ban_erken_odm_faiz_hesap_cinsi { get; set; } = HesapHizmetCinsleri.Carimiz;

        public string ban_erken_odm_faiz_hesabi { get; set; } = string.Empty;

        public string ban_pos_tahsilat_cari_hesabi { get; set; } = string.Empty;

        public string ban_adr_cadde { get; set; } = string.Empty;

        public string ban_adr_mahalle { get; set; } = string.Empty;

        public string ban_adr_sokak { get; set; } = string.Empty;

        public string ban_adr_Semt { get; set; } = string.Empty;

        public string ban_adr_Apt_No { get; set; } = string.Empty;

        public string ban_adr_Daire_No { get; set; } = string.Empty;

        public string ban_adr_posta_kodu { get; set; } = string.Empty;

        public string ban_adr_ilce { get; set; } = string.Empty;

        public string ban_adr_il { get; set; } = string.Empty;

        public string ban_adr_ulke { get; set; } = string.Empty;

        public string ban_adr_adres_kodu { get; set; } = string.Empty;

        public string ban_tel_ulke_kodu { get; set; } = string.Empty;

        public string ban_tel_bolge_kodu { get; set; } = string.Empty;

        public string ban_tel_no1 { get; set; } = string.Empty;

        public string ban_tel_no2 { get; set; } = string.Empty;

        public string ban_tel_faxno { get; set; } = string.Empty;

        public string ban_tel_modem { get; set; } = string.Empty;

        public string ban_temsilci { get; set; } = string.Empty;
        public string ban_temsilci_email { get; set; } = string.Empty;

        /// <summary>
        /// The ban_ufrs_ codes repeat the earlier code set but start empty instead of with
        /// literals, and include two entries with no earlier counterpart:
        /// ban_ufrs_ver_cek_sinif_muh_kod and ban_ufrs_frm_hav_emri_sinif_muh_kodu.
        /// </summary>
        public string ban_ufrs_muh_kod { get; set; } = string.Empty;

        public string ban_ufrs_ver_cek_muh_kod { get; set; } = string.Empty;

        public string ban_ufrs_tah_cek_muh_kod { get; set; } = string.Empty;

        public string ban_ufrs_tah_sen_muh_kod { get; set; } = string.Empty;

        public string ban_ufrs_tem_cek_muh_kod { get; set; } = string.Empty;

        public string ban_ufrs_tem_sen_muh_kod { get; set; } = string.Empty;

        public string ban_ufrs_mus_krdrkart_muh_kod { get; set; } = string.Empty;

        public string ban_ufrs_frm_krdrkart_muh_kod { get; set; } = string.Empty;

        public string ban_ufrs_must_havale_sozu_muh_kodu { get; set; } = string.Empty;

        public string ban_ufrs_firma_havale_emri_muh_kodu { get; set; } = string.Empty;

        public string ban_ufrs_ver_cek_sinif_muh_kod { get; set; } = string.Empty;

        public string ban_ufrs_frm_hav_emri_sinif_muh_kodu { get; set; } = string.Empty;
        public string ban_ufrs_tem_muh_kod { get; set; } = string.Empty;
        /// <summary>
        /// Both start at zero; the ID is a long, so it can hold values beyond the int range used by
        /// ban_SpecRECNo and ban_firma_no.
        /// </summary>
        public byte ban_online_entegrasyon_durumu { get; set; } = 0;
        public long ban_online_entegrasyon_ID { get; set; } = 0;
        /// <summary>
        /// Uses DorlariaStatic.MinDate rather than DateTime.MinValue as the "never updated" marker,
        /// so comparisons elsewhere must use the same constant.
        /// </summary>
        public DateTime ban_online_son_guncelleme { get; set; } = DorlariaStatic.MinDate;
    }
}
