using QUASATEC.Core.Interfaces;
using Domain.Dorlaria.Constants;

namespace Domain.Dorlaria.Entities.V16;

/// <summary>
/// Represents a payment plan (Ödeme Planı) in Dorlaria ERP Version 16.
/// </summary>
public class PaymentPlan_V16 : IEntity
{
    /// <summary>Ödeme Planı Tekil Kimliği | GUID</summary>
    public Guid odp_Guid { get; set; } = Guid.Empty;

    /// <summary>Ödeme Planı Veritabanı Kimliği | SMALLINT</summary>
    public short odp_DBCno { get; set; } = 0;

    /// <summary>Ödeme Planı Özel Kayıt Kimliği | INT</summary>
    public int odp_SpecRECno { get; set; } = 0;

    /// <summary>İptal Bilgisi | BIT</summary>
    public bool odp_iptal { get; set; } = false;

    /// <summary>Ödeme Planı Dosya Kimliği | SMALLINT</summary>
    public short odp_fileid { get; set; } = 72;

    /// <summary>Gizli Bilgisi | BIT</summary>
    public bool odp_hidden { get; set; } = false;

    /// <summary>Kilitli Bilgisi | BIT</summary>
    public bool odp_kilitli { get; set; } = false;

    /// <summary>Değişti Bilgisi | BIT</summary>
    public bool odp_degisti { get; set; } = false;

    /// <summary>Ödeme Planı Checksum | INT</summary>
    public int odp_checksum { get; set; } = 0;

    /// <summary>Kaydı Oluşturan Kullanıcı | SMALLINT</summary>
    public short odp_create_user { get; set; } = 1;

    /// <summary>Kaydın Oluşturulma Tarihi | DATETIME</summary>
    public DateTime odp_create_date { get; set; } = DateTime.Now;

    /// <summary>Kaydı Son Değiştiren Kullanıcı | SMALLINT</summary>
    public short odp_lastup_user { get; set; } = 1;

    /// <summary>Kaydın Son Değiştirilme Tarihi | DATETIME</summary>
    public DateTime odp_lastup_date { get; set; } = DateTime.Now;

    /// <summary>Özel Alan 1 | NVARCHAR</summary>
    public string odp_special1 { get; set; } = string.Empty;

    /// <summary>Özel Alan 2 | NVARCHAR</summary>
    public string odp_special2 { get; set; } = string.Empty;

    /// <summary>Özel Alan 3 | NVARCHAR</summary>
    public string odp_special3 { get; set; } = string.Empty;

    /// <summary>Ödeme Planı No | INT</summary>
    public int odp_no { get; set; } = 0;

    /// <summary>Ödeme Planı Kodu | NVARCHAR</summary>
    public string odp_kodu { get; set; } = string.Empty;

    /// <summary>Ödeme Planı Adı | NVARCHAR</summary>
    public string odp_adi { get; set; } = string.Empty;

    /// <summary>Ara Toplam İçindeki Oranlar | NVARCHAR</summary>
    public string odp_aratop { get; set; } = string.Empty;

    /// <summary>Masraf İçindeki Oranlar | NVARCHAR</summary>
    public string odp_masraf { get; set; } = string.Empty;

    /// <summary>Vergi İçindeki Oranlar | NVARCHAR</summary>
    public string odp_vergi { get; set; } = string.Empty;

    /// <summary>Ortalama Gün | INT</summary>
    public int odp_ortgun { get; set; } = 0;
}
