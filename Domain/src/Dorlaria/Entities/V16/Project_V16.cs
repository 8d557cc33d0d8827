using QUASATEC.Core.Interfaces;
using Domain.Dorlaria.Constants;

namespace Domain.Dorlaria.Entities.V16;

/// <summary>
/// Represents a project in Dorlaria ERP Version 16.
/// Identifies activity sets for specific deliverables, products, or services.
/// </summary>
public class Project_V16 : IEntity
{
    /// <summary>Projeler Tekil Kimliği | GUID</summary>
    public Guid pro_Guid { get; set; } = Guid.Empty;

    /// <summary>Projeler Veritabanı Kimliği | SMALLINT</summary>
    public short pro_DBCno { get; set; } = 0;

    /// <summary>Projeler Özel Kayıt Kimliği | INT</summary>
    public int pro_SpecRECno { get; set; } = 0;

    /// <summary>İptal Bilgisi | BIT</summary>
    public bool pro_iptal { get; set; } = false;

    /// <summary>Projeler Dosya Kimliği | SMALLINT</summary>
    public short pro_fileid { get; set; } = 176;

    /// <summary>Gizli Bilgisi | BIT</summary>
    public bool pro_hidden { get; set; } = false;

    /// <summary>Kilitli Bilgisi | BIT</summary>
    public bool pro_kilitli { get; set; } = false;

    /// <summary>Değişti Bilgisi | BIT</summary>
    public bool pro_degisti { get; set; } = false;

    /// <summary>Projeler Checksum | INT</summary>
    public int pro_checksum { get; set; } = 0;

    /// <summary>Kaydı Oluşturan Kullanıcı | SMALLINT</summary>
    public short pro_create_user { get; set; } = 1;

    /// <summary>Kaydın Oluşturulma Tarihi | DATETIME</summary>
    public DateTime pro_create_date { get; set; } = DateTime.Now;

    /// <summary>Kaydı Son Değiştiren Kullanıcı | SMALLINT</summary>
    public short pro_lastup_user { get; set; } = 1;

    /// <summary>Kaydın Son Değiştirilme Tarihi | DATETIME</summary>
    public DateTime pro_lastup_date { get; set; } = DateTime.Now;

    /// <summary>Özel Alan 1 | NVARCHAR</summary>
    public string pro_special1 { get; set; } = string.Empty;

    /// <summary>Özel Alan 2 | NVARCHAR</summary>
    public string pro_special2 { get; set; } = string.Empty;

    /// <summary>Özel Alan 3 | NVARCHAR</summary>
    public string pro_special3 { get; set; } = string.Empty;

    /// <summary>Proje Kodu | NVARCHAR</summary>
    public string pro_kodu { get; set; } = string.Empty;

    /// <summary>Proje Adı | NVARCHAR</summary>
    public string pro_adi { get; set; } = string.Empty;

    /// <summary>Müşteri Kodu | NVARCHAR</summary>
    public string pro_musterikodu { get; set; } = string.Empty;

    /// <summary>Sorumluluk Merkezi | NVARCHAR</summary>
    public string pro_sormerkodu { get; set; } = string.Empty;

    /// <summary>Bölge Kodu | NVARCHAR</summary>
    public string pro_bolgekodu { get; set; } = string.Empty;

    /// <summary>Sektör Kodu | NVARCHAR</summary>
    public string pro_sektorkodu { get; set; } = string.Empty;

    /// <summary>Grup Kodu | NVARCHAR</summary>
    public string pro_grupkodu { get; set; } = string.Empty;

    /// <summary>Muhasebe Kod Artikeli | NVARCHAR</summary>
    public string pro_muh_kod_artikeli { get; set; } = string.Empty;

    /// <summary>Proje Durumu | TINYINT</summary>
    public ProjeDurumu pro_durumu { get; set; } = ProjeDurumu.TeklifVerildi;

    /// <summary>Açıklama | NVARCHAR</summary>
    public string pro_aciklama { get; set; } = string.Empty;

    /// <summary>Ana Proje Kodu | NVARCHAR</summary>
    public string pro_ana_projekodu { get; set; } = string.Empty;

    /// <summary>Planlanan Süre | INT</summary>
    public int pro_planlanan_sure { get; set; } = 0;

    /// <summary>Planlanan Başlama Tarihi | DATETIME</summary>
    public DateTime pro_planlanan_bastarih { get; set; } = DateTime.Now;

    /// <summary>Planlanan Bitiş Tarihi | DATETIME</summary>
    public DateTime pro_planlanan_bittarih { get; set; } = DateTime.Now;

    /// <summary>Gerçekleşen Başlama Tarihi | DATETIME</summary>
    public DateTime pro_gerceklesen_bastarih { get; set; } = DateTime.Now;

    /// <summary>Gerçekleşen Bitiş Tarihi | DATETIME</summary>
    public DateTime pro_gerceklesen_bittarih { get; set; } = DateTime.Now;

    /// <summary>Başlama Gecikme Nedeni | NVARCHAR</summary>
    public string pro_baslangic_gecikmesebep { get; set; } = string.Empty;

    /// <summary>Bitiş Gecikme Nedeni | NVARCHAR</summary>
    public string pro_bitis_gecikmesebep { get; set; } = string.Empty;

    /// <summary>Performans Oranı | FLOAT</summary>
    public double pro_performans_orani { get; set; } = 0;

    /// <summary>Teminat Şekli | TINYINT</summary>
    public TeminatAvansSekli pro_teminat_sekli { get; set; } = TeminatAvansSekli.Yuzde;

    /// <summary>Teminat Döviz Cinsi | TINYINT</summary>
    public byte pro_teminat_doviz_cinsi { get; set; } = 0;

    /// <summary>Teminat | FLOAT</summary>
    public double pro_teminat { get; set; } = 0;

    /// <summary>İş Avansı Şekli | TINYINT</summary>
    public TeminatAvansSekli pro_isavansi_sekli { get; set; } = TeminatAvansSekli.Yuzde;

    /// <summary>İş Avansı Döviz Cinsi | TINYINT</summary>
    public byte pro_isavansi_doviz_cinsi { get; set; } = 0;

    /// <summary>İş Avansı | FLOAT</summary>
    public double pro_isavansi { get; set; } = 0;
}
