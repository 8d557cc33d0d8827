/*
 * Holds person-related columns as auto-properties with initializers and no methods. Unlike the
 * account class, every value type here is non-nullable, so those fields always hold a value and
 * cannot be set to null. Strings start empty, numbers start at zero, and dates are taken from
 * DateTime.Now on each construction.
 */
using QUASATEC.Core.Interfaces;
using Domain.Dorlaria.Constants;

namespace Domain.Dorlaria.Entities.V16
{
    public class CurrentEmployee_V16 : IEntity
    {
        /// <summary>
        /// No Guid is generated here, so a new instance keeps Guid.Empty until a caller assigns
        /// one.
        /// </summary>
        public Guid cari_per_Guid { get; set; } = Guid.Empty;
        public short cari_per_DBCno { get; set; } = 0;
        public int cari_per_SpecRECno { get; set; } = 0;
        public bool cari_per_iptal { get; set; } = false;
        /// <summary>
        /// Every new instance starts with the fixed number 104, compared with 31 in the account
        /// class.
        /// </summary>
        public short cari_per_fileid { get; set; } = 104;
        public bool cari_per_hidden { get; set; } = false;
        public bool cari_per_kilitli { get; set; } = false;
        public bool cari_per_degisti { get; set; } = false;
        public int cari_per_checksum { get; set; } = 0;
        /// <summary>
        /// Both the creating user and the last-update user default to 1 here, whereas the account
        /// class uses 1 and 2.
        /// </summary>
        public short cari_per_create_user { get; set; } = 1;
        /// <summary>
        /// Local-time stamp from its own DateTime.Now call, so it can differ by ticks from
        /// cari_per_lastup_date on the same object.
        /// </summary>
        public DateTime cari_per_create_date { get; set; } = DateTime.Now;
        public short cari_per_lastup_user { get; set; } = 1;
        public DateTime cari_per_lastup_date { get; set; } = DateTime.Now;
        public string cari_per_special1 { get; set; } = string.Empty;
        public string cari_per_special2 { get; set; } = string.Empty;
        public string cari_per_special3 { get; set; } = string.Empty;
        public string cari_per_kod { get; set; } = string.Empty;
        public string cari_per_adi { get; set; } = string.Empty;
        public string cari_per_soyadi { get; set; } = string.Empty;
        /// <summary>
        /// Non-nullable enum defaulting to CariPersonelTipi.SaticiEleman. It always holds a member
        /// value.
        /// </summary>
        public CariPersonelTipi cari_per_tip { get; set; } = CariPersonelTipi.SaticiEleman;
        public byte cari_per_doviz_cinsi { get; set; } = 0;
        /// <summary>
        /// Five codes numbered 0 to 4, all starting empty. Numbering here starts at 0, unlike the
        /// account class's unsuffixed, 1 and 2 pattern.
        /// </summary>
        public string cari_per_muhkod0 { get; set; } = string.Empty;
        public string cari_per_muhkod1 { get; set; } = string.Empty;
        public string cari_per_muhkod2 { get; set; } = string.Empty;
        public string cari_per_muhkod3 { get; set; } = string.Empty;
        public string cari_per_muhkod4 { get; set; } = string.Empty;
        /// <summary>
        /// One block of five bank strings, where the account class has ten numbered blocks.
        /// </summary>
        public string cari_per_banka_tcmb_kod { get; set; } = string.Empty;
        public string cari_per_banka_tcmb_subekod { get; set; } = string.Empty;
        public string cari_per_banka_tcmb_ilkod { get; set; } = string.Empty;
        public string cari_per_banka_hesapno { get; set; } = string.Empty;
        public string cari_per_banka_swiftkodu { get; set; } = string.Empty;
        public double cari_per_prim_adet { get; set; } = 0;
        public double cari_per_prim_yuzde { get; set; } = 0;
        public double cari_per_prim_carpani { get; set; } = 0;
        /// <summary>
        /// Five numbered pairs of doubles, each cari_per_basmprimcirotavN matched with
        /// cari_per_basmprimyuzN. All start at 0, and nothing here orders or validates the pairs.
        /// </summary>
        public double cari_per_basmprimcirotav1 { get; set; } = 0;
        public double cari_per_basmprimyuz1 { get; set; } = 0;
        public double cari_per_basmprimcirotav2 { get; set; } = 0;
        public double cari_per_basmprimyuz2 { get; set; } = 0;
        public double cari_per_basmprimcirotav3 { get; set; } = 0;
        public double cari_per_basmprimyuz3 { get; set; } = 0;
        public double cari_per_basmprimcirotav4 { get; set; } = 0;
        public double cari_per_basmprimyuz4 { get; set; } = 0;
        public double cari_per_basmprimcirotav5 { get; set; } = 0;
        public double cari_per_basmprimyuz5 { get; set; } = 0;
        public string cari_per_kasiyerkodu { get; set; } = string.Empty;
        /// <summary>
        /// A plain string that starts empty, like the other cashier fields around it.
        /// </summary>
        public string cari_per_kasiyersifresi { get; set; } = string.Empty;
        public string cari_per_kasiyerAmiri { get; set; } = string.Empty;
        public int cari_per_userno { get; set; } = 0;
        public int cari_per_depono { get; set; } = 0;
        public string cari_per_cepno { get; set; } = string.Empty;
        public string cari_per_mail { get; set; } = string.Empty;
        public string cari_takvim_kodu { get; set; } = string.Empty;
        public string cari_per_kasiyerfirmaid { get; set; } = string.Empty;
        public string cari_per_KEP_adresi { get; set; } = string.Empty;
        public string cari_per_TcKimlikNo { get; set; } = string.Empty;
        public string cari_per_PasaportNo { get; set; } = string.Empty;
    }
}
