/*
 * Defines a mutable address record for an account that implements IEntity and has no methods.
 * Every property carries an initializer, so a newly constructed instance already holds a full set
 * of values: empty strings for text, zero or false for numbers and flags, and fixed values for a
 * few fields. The value types are nullable, so a caller can still assign null after construction;
 * the initializers apply only when the object is created.
 */
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16;

public class CurrentAccountAddress_V16 : IEntity
{
    // ADR_ -> ADReS Tablosu
    public Guid? adr_Guid { get; set; } = Guid.Empty;
    /// <summary>
    /// The defaults below hold fixed numbers: 32 for the file id, 4 for the creating user and 1 for
    /// the last updating user.
    /// </summary>
    public Int16? adr_DBCno { get; set; } = 0;
    public int? adr_SpecRECno { get; set; } = 0;
    public bool? adr_iptal { get; set; } = false;
    public Int16? adr_fileid { get; set; } = 32;
    public bool? adr_hidden { get; set; } = false;
    public bool? adr_kilitli { get; set; } = false;
    public bool? adr_degisti { get; set; } = false;
    public int? adr_checksum { get; set; } = 0;
    public Int16? adr_create_user { get; set; } = 4;
    /// <summary>
    /// Each date initializer calls DateTime.Now separately at construction, so the create and
    /// last-update timestamps can differ by a few ticks and include the time of day.
    /// </summary>
    public DateTime? adr_create_date { get; set; } = DateTime.Now;
    public Int16? adr_lastup_user { get; set; } = 1;
    public DateTime? adr_lastup_date { get; set; } = DateTime.Now;
    public string adr_special1 { get; set; } = string.Empty;
    public string adr_special2 { get; set; } = string.Empty;
    public string adr_special3 { get; set; } = string.Empty;
    public string adr_cari_kod { get; set; } = string.Empty;
    /// <summary>
    /// Address numbering starts at 1 rather than 0.
    /// </summary>
    public int? adr_adres_no { get; set; } = 1;
    public bool? adr_aprint_fl { get; set; } = false;
    public string adr_cadde { get; set; } = string.Empty;
    public string adr_mahalle { get; set; } = string.Empty;
    public string adr_sokak { get; set; } = string.Empty;
    public string adr_Semt { get; set; } = string.Empty;
    public string adr_Apt_No { get; set; } = string.Empty;
    public string adr_Daire_No { get; set; } = string.Empty;
    public string adr_posta_kodu { get; set; } = string.Empty;
    public string adr_ilce { get; set; } = string.Empty;
    public string adr_il { get; set; } = string.Empty;
    public string adr_ulke { get; set; } = "TÜRKİYE";
    public string adr_Adres_kodu { get; set; } = string.Empty;
    /// <summary>
    /// The country calling code is stored as the digit string "90", with no leading plus sign.
    /// </summary>
    public string adr_tel_ulke_kodu { get; set; } = "90";
    public string adr_tel_bolge_kodu { get; set; } = string.Empty;
    public string adr_tel_no1 { get; set; } = string.Empty;
    public string adr_tel_no2 { get; set; } = string.Empty;
    public string adr_tel_faxno { get; set; } = string.Empty;
    public string adr_tel_modem { get; set; } = string.Empty;
    public string adr_yon_kodu { get; set; } = string.Empty;
    public Int16? adr_uzaklik_kodu { get; set; } = 0;
    public string adr_temsilci_kodu { get; set; } = string.Empty;
    public string adr_ozel_not { get; set; } = string.Empty;
    /// <summary>
    /// Visit schedule enums default to their zero member.
    /// </summary>
    public ZiyaretPeryodu? adr_ziyaretperyodu { get; set; } = ZiyaretPeryodu.ZiyaretEdilmeyecek;
    public Gunler? adr_ziyaretgunu { get; set; } = Gunler.Pazartesi;
    /// <summary>
    /// Latitude and longitude both default to 0, so a stored 0,0 cannot be told apart from
    /// coordinates that were never set.
    /// </summary>
    public double? adr_gps_enlem { get; set; } = 0;
    public double? adr_gps_boylam { get; set; } = 0;
    public ZiyaretHaftasi? adr_ziyarethaftasi { get; set; } = ZiyaretHaftasi.IlkHafta;
    /// <summary>
    /// Seven separate flags, numbered 1 to 7, all start false.
    /// </summary>
    public bool? adr_ziygunu2_1 { get; set; } = false;
    public bool? adr_ziygunu2_2 { get; set; } = false;
    public bool? adr_ziygunu2_3 { get; set; } = false;
    public bool? adr_ziygunu2_4 { get; set; } = false;
    public bool? adr_ziygunu2_5 { get; set; } = false;
    public bool? adr_ziygunu2_6 { get; set; } = false;
    public bool? adr_ziygunu2_7 { get; set; } = false;
    public string adr_efatura_alias { get; set; } = string.Empty;
    public string adr_eirsaliye_alias { get; set; } = string.Empty;
}
