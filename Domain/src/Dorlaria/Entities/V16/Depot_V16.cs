/*
 * Holds one depot row as public auto-properties implementing IEntity, with no behaviour of its
 * own. Every value comes from a property initialiser, so a new instance is a filled default row
 * and none of its strings is null. The first sixteen columns, dep_Guid through dep_special3, form
 * a housekeeping block that also heads District_V16, EInvoiceProcess_V16, EtiketBas_V16 and
 * ExpenseAccount_V16 under their own prefixes. The enum-typed columns take their types from
 * Domain.Dorlaria.Constants.
 */
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    public class Depot_V16:IEntity
    {
        /// <summary>
        /// Guid.Empty is the unset value, and nothing here assigns a real identifier, so callers
        /// must set one before rows can be told apart by it.
        /// </summary>
        public Guid dep_Guid { get; set; } = Guid.Empty;
        public short dep_DBCno { get; set; } = 0;
        public int dep_SpecRECno { get; set; } = 0;
        public bool dep_iptal { get; set; } = false;
        /// <summary>
        /// Each entity gives fileid its own fixed default (111 here; 657, 559, 0 and 62 in the
        /// others), so the value differs by table.
        /// </summary>
        public short dep_fileid { get; set; } = 111;
        public bool dep_hidden { get; set; } = false;
        public bool dep_kilitli { get; set; } = false;
        public bool dep_degisti { get; set; } = false;
        public int dep_checksum { get; set; } = 0;
        /// <summary>
        /// The creator and last-updater numbers default to 1 here, as in EInvoiceProcess_V16 and
        /// ExpenseAccount_V16, while District_V16 and EtiketBas_V16 default them to 0.
        /// </summary>
        public short dep_create_user { get; set; } = 1;
        /// <summary>
        /// DateTime.Now is evaluated in local time each time an instance is constructed, so both
        /// stamps record when the object was built, not when it was stored, and the two calls can
        /// differ by a few ticks.
        /// </summary>
        public DateTime dep_create_date { get; set; } = DateTime.Now;
        public short dep_lastup_user { get; set; } = 1;
        public DateTime dep_lastup_date { get; set; } = DateTime.Now;
        public string dep_special1 { get; set; } = string.Empty;
        public string dep_special2 { get; set; } = string.Empty;
        public string dep_special3 { get; set; } = string.Empty;
        public int dep_firmano { get; set; } = 0;
        public int dep_subeno { get; set; } = 0;
        /// <summary>
        /// dep_no starts at 1 while dep_firmano and dep_subeno start at 0, so a fresh instance
        /// already carries a non-zero number.
        /// </summary>
        public int dep_no { get; set; } = 1;
        public string dep_adi { get; set; } = string.Empty;
        public string dep_grup_kodu { get; set; } = string.Empty;
        public DepoTipi dep_tipi { get; set; } = DepoTipi.MagazaDepo;
        /// <summary>
        /// This is a byte while dep_DepoSevkUygFiyat is an int, so assigning the int here needs an
        /// explicit cast and loses values above 255.
        /// </summary>
        public byte dep_DepoSevkOtoFiyat { get; set; } = 0;
        public byte dep_hareket_tipi { get; set; } = 0;
        public string dep_muh_kodu { get; set; } = string.Empty;
        public string dep_sor_mer_kodu { get; set; } = string.Empty;
        public string dep_proje_kodu { get; set; } = string.Empty;
        public int dep_DepoSevkUygFiyat { get; set; } = 0;
        /// <summary>
        /// DateTime.MinValue here, while the e-invoice table uses DorlariaStatic.MinDate for unset
        /// dates; the two need not be equal.
        /// </summary>
        public DateTime dep_KilitTarihi { get; set; } = DateTime.MinValue;
        public string dep_cadde { get; set; } = string.Empty;
        public string dep_mahalle { get; set; } = string.Empty;
        public string dep_sokak { get; set; } = string.Empty;
        public string dep_Semt { get; set; } = string.Empty;
        public string dep_Apt_No { get; set; } = string.Empty;
        public string dep_Daire_No { get; set; } = string.Empty;
        public string dep_posta_Kodu { get; set; } = string.Empty;
        public string dep_Ilce { get; set; } = string.Empty;
        public string dep_Il { get; set; } = string.Empty;
        public string dep_Ulke { get; set; } = string.Empty;
        public string dep_Adres_kodu { get; set; } = string.Empty;
        /// <summary>
        /// The coordinates and the area, volume and capacity figures all default to 0, so a stored
        /// zero cannot be told apart from a value that was never filled in.
        /// </summary>
        public double dep_gps_enlem { get; set; } = 0;
        public double dep_gps_boylam { get; set; } = 0;
        public double dep_alani { get; set; } = 0;
        public double dep_rafhacmi { get; set; } = 0;
        public string dep_yetkili_email { get; set; } = string.Empty;
        public double dep_satis_alani { get; set; } = 0;
        public double dep_sergi_alani { get; set; } = 0;
        public double dep_otopark_alani { get; set; } = 0;
        public int dep_otopark_kapasite { get; set; } = 0;
        public int dep_kasa_sayisi { get; set; } = 0;
        public double dep_kamyon_kasa_hacmi { get; set; } = 0;
        public double dep_kamyon_istiab_haddi { get; set; } = 0;
        public string dep_dizin_adi { get; set; } = string.Empty;
        public string dep_tel_ulke_kodu { get; set; } = string.Empty;
        public string dep_tel_bolge_kodu { get; set; } = string.Empty;
        public string dep_tel_no1 { get; set; } = string.Empty;
        public string dep_tel_no2 { get; set; } = string.Empty;
        public string dep_tel_faxno { get; set; } = string.Empty;
        public string dep_tel_modem { get; set; } = string.Empty;
        public bool dep_envanter_harici_fl { get; set; } = false;
        public byte dep_detay_takibi { get; set; } = 0;
        public string dep_barkod_yazici_yolu { get; set; } = string.Empty;
        public string dep_fason_sor_mer_kodu { get; set; } = string.Empty;
        public DepoEksiUyarTipi dep_EksiyeDusurenStkHar { get; set; } = DepoEksiUyarTipi.GenelAyarlar;
        /// <summary>
        /// This column and dep_NakliyefisiSatisFiyatTipi share the DepoBOVeNakliyeFiyatTipi type
        /// and the same default, so they start equal but are set independently.
        /// </summary>
        public DepoBOVeNakliyeFiyatTipi dep_BagliOrtakliklaraSatisUygFiyat { get; set; } = DepoBOVeNakliyeFiyatTipi.CikisDepoSatisFiyati;
        public string dep_bolge_kodu { get; set; } = string.Empty;
        public DepoBOVeNakliyeFiyatTipi dep_NakliyefisiSatisFiyatTipi { get; set; } = DepoBOVeNakliyeFiyatTipi.CikisDepoSatisFiyati;
        public bool dep_gidiste_eirsaliye_fl { get; set; } = false;
        public bool dep_geliste_eirsaliye_fl { get; set; } = false;
        public bool dep_fytdegfis_kullanilmaz_fl { get; set; } = false;
        public byte dep_seribag_detay_takibi { get; set; } = 0;
    }
}
