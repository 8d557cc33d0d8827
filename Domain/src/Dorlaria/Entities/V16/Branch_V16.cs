/*
 * Holds one branch row as flat settable properties whose defaults fully populate a new instance;
 * it implements IEntity and is tagged with its database object name. Most strings start empty,
 * with sube_Ulke the one exception, every bool starts false, and the gps doubles, the rate and the
 * integer ids all start at zero. No member checks or derives another's value.
 */
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Attributes;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    [DatabaseObject("TBLSUBELER")]
    public class Branch_V16 : IEntity
    {
        /// <summary>
        /// Names switch from the Sube_ to the sube_ prefix partway down; reflection lookups by name
        /// are case-sensitive by default, so they must use each name exactly as written.
        /// </summary>
        public Guid Sube_Guid { get; set; } = Guid.Empty;
        public short Sube_DBCno { get; set; } = 0;
        public int Sube_SpecRECno { get; set; } = 0;
        public bool Sube_iptal { get; set; } = false;
        public short Sube_fileid { get; set; } = (short)DosyaNumaralari.Subeler;
        public bool Sube_hidden { get; set; } = false;
        public bool Sube_kilitli { get; set; } = false;
        public bool Sube_degisti { get; set; } = false;

        public int Sube_checksum { get; set; } = 0;
        /// <summary>
        /// Creator and last updater both default to user 1 here.
        /// </summary>
        public short Sube_create_user { get; set; } = 1;
        /// <summary>
        /// DateTime.Now is read per initializer at construction, in local time, so the two stamps
        /// of a new instance can differ by a few ticks.
        /// </summary>
        public DateTime Sube_create_date { get; set; } = DateTime.Now;
        public short Sube_lastup_user { get; set; } = 1;
        public DateTime Sube_lastup_date { get; set; } = DateTime.Now;
        public string Sube_special1 { get; set; } = string.Empty;
        public string Sube_special2 { get; set; } = string.Empty;
        public string Sube_special3 { get; set; } = string.Empty;

        public int Sube_bag_firma { get; set; } = 0;

        public int Sube_no { get; set; } = 0;

        public string Sube_adi { get; set; } = string.Empty;

        public string Sube_kodu { get; set; } = string.Empty;

        public string Sube_MersisNo { get; set; } = string.Empty;

        public string sube_muhgrupkodu { get; set; } = string.Empty;
        public bool sube_future { get; set; } = false;
        public string sube_Mn_muhfserino { get; set; } = string.Empty;
        public string sube_yetkili_email { get; set; } = string.Empty;

        public string sube_Cadde { get; set; } = string.Empty;
        public string sube_Mahalle { get; set; } = string.Empty;
        public string sube_Sokak { get; set; } = string.Empty;
        public string sube_Semt { get; set; } = string.Empty;
        public string sube_Apt_No { get; set; } = string.Empty;
        public string sube_Daire_No { get; set; } = string.Empty;
        public string sube_Posta_Kodu { get; set; } = string.Empty;
        public string sube_Ilce { get; set; } = string.Empty;
        public string sube_Il { get; set; } = string.Empty;
        /// <summary>
        /// The only non-empty string default in this class; the literal contains the dotted capital
        /// İ and Ü, so ordinal comparisons must match those exact characters, and culture-specific
        /// case conversion can map İ and i differently.
        /// </summary>
        public string sube_Ulke { get; set; } = "TÜRKİYE";
        public string sube_Adres_kodu { get; set; } = string.Empty;
        /// <summary>
        /// Both gps doubles start at 0, a valid number rather than an absent value, so a new
        /// instance's pair cannot be told apart from one set to zero.
        /// </summary>
        public double sube_gps_enlem { get; set; } = 0;

        public double sube_gps_boylam { get; set; } = 0;

        public string sube_TelUlkeKodu { get; set; } = string.Empty;

        public string sube_TelBolgekodu { get; set; } = string.Empty;

        public string sube_TelNo1 { get; set; } = string.Empty;

        public string sube_TelNo2 { get; set; } = string.Empty;

        public string sube_TelFaxno { get; set; } = string.Empty;

        public string sube_TelModem { get; set; } = string.Empty;

        public int sube_datacenterno { get; set; } = 0;

        public string sube_eIskurNo { get; set; } = string.Empty;

        public string sube_eIskurTCNo { get; set; } = string.Empty;

        public string sube_eIskurSifre { get; set; } = string.Empty;

        public double sube_RusumOrani { get; set; } = 0;

        public string sube_emutabakatsubekodu { get; set; } = string.Empty;


        /// <summary>
        /// Starts at Tanimsiz, beside sube_eFaturaMukellefiyetKodu, which starts empty.
        /// </summary>
        public EFaturaMukellefiyetTipi sube_eFaturaMukellefiyetTipi { get; set; } = EFaturaMukellefiyetTipi.Tanimsiz;

        public string sube_eFaturaMukellefiyetKodu { get; set; } = string.Empty;

        public bool sube_IKPortalEntegrasyon_fl { get; set; } = false;

        /// <summary>
        /// Both int ids start at 0 on a new instance.
        /// </summary>
        public int sube_idm_id { get; set; } = 0;

        public int sube_idm_service_user_id { get; set; } = 0;

    }
}
