using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16;

/// <summary>
/// Represents a responsibility center in Dorlaria ERP Version 16.
/// </summary>
public class ResponsibilityCenter_V16 : IEntity
{
    /// <summary>Merkezin Tekil Kimliği GUID</summary>
    public Guid som_Guid { get; set; } = Guid.Empty;

    /// <summary>Veritabanı Kimliği SMALLINT</summary>
    public short som_DBCno { get; set; } = 0;

    /// <summary>Özel Kayıt Kimliği INT</summary>
    public int som_SpecRECno { get; set; } = 0;

    /// <summary>İptal Bilgisi BIT</summary>
    public bool som_iptal { get; set; } = false;

    /// <summary>Dosya Kimliği SMALLINT</summary>
    public short som_fileid { get; set; } = 3;

    /// <summary>Gizli Bilgisi BIT</summary>
    public bool som_hidden { get; set; } = false;

    /// <summary>Kilitli Bilgisi BIT</summary>
    public bool som_kilitli { get; set; } = false;

    /// <summary>Değişti Bilgisi BIT</summary>
    public bool som_degisti { get; set; } = false;

    /// <summary>Checksum INT</summary>
    public int som_checksum { get; set; } = 0;

    /// <summary>Kaydı Oluşturan Kullanıcı SMALLINT</summary>
    public short som_create_user { get; set; } = 1;

    /// <summary>Kaydın Oluşturulma Tarihi DATETIME</summary>
    public DateTime som_create_date { get; set; } = DateTime.Now;

    /// <summary>Kaydı Son Değiştiren Kullanıcı SMALLINT</summary>
    public short som_lastup_user { get; set; } = 1;

    /// <summary>Son Değiştirilme Tarihi DATETIME</summary>
    public DateTime som_lastup_date { get; set; } = DateTime.Now;

    /// <summary>Özel Alan 1 NVARCHAR</summary>
    public string som_special1 { get; set; } = string.Empty;

    /// <summary>Özel Alan 2 NVARCHAR</summary>
    public string som_special2 { get; set; } = string.Empty;

    /// <summary>Özel Alan 3 NVARCHAR</summary>
    public string som_special3 { get; set; } = string.Empty;

    /// <summary>Sorumluluk Merkezi Kodu NVARCHAR</summary>
    public string som_kod { get; set; } = string.Empty;

    /// <summary>Sorumluluk Merkezi İsmi NVARCHAR</summary>
    public string som_isim { get; set; } = string.Empty;

    /// <summary>Doğrudan Ürt. Sarm. Müh. Mrk. Ayn. Bir MM. BIT</summary>
    public bool som_DogrudanUrtSrmMrk { get; set; } = false;

    /// <summary>Masraflar Nereye Yüklenecek TINYINT</summary>
    public MaliyetDagitimSekli som_MasrafNereyeYuklenecek { get; set; } = MaliyetDagitimSekli.SureyeGore;

    /// <summary>Dağıtım Anahtarı Kodu NVARCHAR</summary>
    public string som_DagAnahKodu { get; set; } = string.Empty;

    /// <summary>Müh. Artikeli NVARCHAR</summary>
    public string som_MuhArtikeli { get; set; } = string.Empty;

    /// <summary>Maliyet Dağıtım Şekli TINYINT</summary>
    public MaliyetDagitimSekli som_MaliyetDagitimSekli { get; set; } = MaliyetDagitimSekli.SureyeGore;

    /// <summary>Maliyet Dağıtım Kaynağı TINYINT</summary>
    public MaliyetDagitimKaynagi som_MaliyetDagitimKaynak { get; set; } = MaliyetDagitimKaynagi.Hesaptan;

    /// <summary>Sorumluluk Merkezi Tipi TINYINT</summary>
    public SorumlulukMerkeziTipi som_tipi { get; set; } = SorumlulukMerkeziTipi.GenelAmacMasrafMerkezi;

    /// <summary>Satış Fiyat Liste No INT</summary>
    public int som_satis_fiyat_liste_no { get; set; } = 0;
}
