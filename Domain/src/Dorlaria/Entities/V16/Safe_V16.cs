using QUASATEC.Core.Interfaces;
using Domain.Dorlaria.Constants;

namespace Domain.Dorlaria.Entities.V16;

/// <summary>
/// Represents a cash/safe account in Dorlaria V16.
/// </summary>
public class Safe_V16 : IEntity
{
    /// <summary>Kasalar Tekil Kimliği | GUID</summary>
    public Guid kas_Guid { get; set; } = Guid.Empty;

    /// <summary>Kasalar Veritabanı Kimliği | SMALLINT</summary>
    public short kas_DBCno { get; set; } = 0;

    /// <summary>Kasalar Özel Kayıt Kimliği | INT</summary>
    public int kas_SpecRecno { get; set; } = 0;

    /// <summary>İptal Bilgisi | BIT</summary>
    public bool kas_iptal { get; set; } = false;

    /// <summary>Kasalar Dosya Kimliği | SMALLINT</summary>
    public short kas_fileid { get; set; } = 53;

    /// <summary>Gizli Bilgisi | BIT</summary>
    public bool kas_hidden { get; set; } = false;

    /// <summary>Kilitli Bilgisi | BIT</summary>
    public bool kas_kilitli { get; set; } = false;

    /// <summary>Değişti Bilgisi | BIT</summary>
    public bool kas_degisti { get; set; } = false;

    /// <summary>Kasalar Checksum | INT</summary>
    public int kas_checksum { get; set; } = 0;

    /// <summary>Kaydı Oluşturan Kullanıcı | SMALLINT</summary>
    public short kas_create_user { get; set; } = 1;

    /// <summary>Kaydın Oluşturulma Tarihi | DATETIME</summary>
    public DateTime kas_create_date { get; set; } = DateTime.Now;

    /// <summary>Kaydı Son Değiştiren Kullanıcı | SMALLINT</summary>
    public short kas_lastup_user { get; set; } = 1;

    /// <summary>Kaydın Son Değiştirilme Tarihi | DATETIME</summary>
    public DateTime kas_lastup_date { get; set; } = DateTime.Now;

    /// <summary>Ozel Alan 1 | NVARCHAR</summary>
    public string kas_special1 { get; set; } = string.Empty;

    /// <summary>Ozel Alan 2 | NVARCHAR</summary>
    public string kas_special2 { get; set; } = string.Empty;

    /// <summary>Ozel Alan 3 | NVARCHAR</summary>
    public string kas_special3 { get; set; } = string.Empty;

    /// <summary>Kasanın Tipi | TINYINT</summary>
    public KasaTipi kas_tip { get; set; } = KasaTipi.NakitKasa;

    /// <summary>Firma No | INT</summary>
    public int kas_firma_no { get; set; } = 0;

    /// <summary>Kasa Kodu | NVARCHAR</summary>
    public string kas_kod { get; set; } = string.Empty;

    /// <summary>Kasa İsmi | NVARCHAR</summary>
    public string kas_isim { get; set; } = string.Empty;

    /// <summary>Muhasebe Hesap Kodu | NVARCHAR</summary>
    public string kas_muh_kod { get; set; } = string.Empty;

    /// <summary>Döviz Cinsi | TINYINT</summary>
    public byte kas_doviz_cinsi { get; set; } = 0;

    /// <summary>Banka Kodu | NVARCHAR</summary>
    public string kas_bankakodu { get; set; } = string.Empty;

    /// <summary>Nakit Akış Raporlarına Etki Edilsin mi | BIT</summary>
    public bool kas_nakakincelenmesi { get; set; } = false;

    /// <summary>Ufrs Muh. Hesap Kodu | NVARCHAR</summary>
    public string kas_ufrs_muh_kod { get; set; } = string.Empty;
}
