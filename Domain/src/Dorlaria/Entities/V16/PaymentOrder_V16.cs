using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16;

/// <summary>
/// Represents a payment order (Senetler / Çekler) in Dorlaria ERP Version 16.
/// </summary>
public class PaymentOrder_V16 : IEntity
{
    /// <summary>Çekler Senetler Tekil Kimliği | GUID</summary>
    public Guid sck_Guid { get; set; } = Guid.Empty;

    /// <summary>Çekler Senetler Veritabanı Kimliği | SMALLINT</summary>
    public short sck_DBCno { get; set; } = 0;

    /// <summary>Çekler Senetler Özel Kayıt Kimliği | INT</summary>
    public int sck_SpecRECno { get; set; } = 0;

    /// <summary>İptal Bilgisi | BIT</summary>
    public bool sck_iptal { get; set; } = false;

    /// <summary>Çekler Senetler Doya Kimliği | SMALLINT</summary>
    public short sck_fileid { get; set; } = 54;

    /// <summary>Gizli Bilgisi | BIT</summary>
    public bool sck_hidden { get; set; } = false;

    /// <summary>Kilitli Bilgisi | BIT</summary>
    public bool sck_kilitli { get; set; } = false;

    /// <summary>Değişti Bilgisi | BIT</summary>
    public bool sck_degisti { get; set; } = false;

    /// <summary>Çekler Senetler Checksum | INT</summary>
    public int sck_checksum { get; set; } = 0;

    /// <summary>Çekler Senetler Oluşturan Kullanıcı | SMALLINT</summary>
    public short sck_create_user { get; set; } = 1;

    /// <summary>Çekler Senetler OluşTURulma Tarihi | DATETIME</summary>
    public DateTime sck_create_date { get; set; } = DateTime.Now;

    /// <summary>Çekler Senetler Son Değiştiren Kullanıcı | SMALLINT</summary>
    public short sck_lastup_user { get; set; } = 1;

    /// <summary>Son Değiştirilme Tarihi | DATETIME</summary>
    public DateTime sck_lastup_date { get; set; } = DateTime.Now;

    /// <summary>Özel Alan 1 | NVARCHAR</summary>
    public string sck_special1 { get; set; } = string.Empty;

    /// <summary>Özel Alan 2 | NVARCHAR</summary>
    public string sck_special2 { get; set; } = string.Empty;

    /// <summary>Özel Alan 3 | NVARCHAR</summary>
    public string sck_special3 { get; set; } = string.Empty;

    /// <summary>Firma No | INT</summary>
    public int sck_firmano { get; set; } = 0;

    /// <summary>Şube No | INT</summary>
    public int sck_subeno { get; set; } = 0;

    /// <summary>Çekler Senetler Tipi | TINYINT</summary>
    public SenetCekTipi sck_tip { get; set; } = SenetCekTipi.MusteriCeki;

    /// <summary>Referans Numarası | NVARCHAR</summary>
    public string sck_refno { get; set; } = string.Empty;

    /// <summary>Banka Hesap Numarası | NVARCHAR</summary>
    public string sck_bankano { get; set; } = string.Empty;

    /// <summary>Keside Borçlusu | NVARCHAR</summary>
    public string sck_borclu { get; set; } = string.Empty;

    /// <summary>V.Dairesi No | NVARCHAR</summary>
    public string sck_vdaire_no { get; set; } = string.Empty;

    /// <summary>Vadesi | DATETIME</summary>
    public DateTime sck_vade { get; set; } = DateTime.Now;

    /// <summary>Tutarı | FLOAT</summary>
    public double sck_tutar { get; set; } = 0;

    /// <summary>Döviz Cinnsi | TINYINT</summary>
    public byte sck_doviz { get; set; } = 0;

    /// <summary>Ödenen Tutar | FLOAT</summary>
    public double sck_odenen { get; set; } = 0;

    /// <summary>Döviz Geçerli Kur Değerleme Hesabı Yapıldı mı | TINYINT</summary>
    public KurFarkiDegerleme sck_degerleme_islendi { get; set; } = KurFarkiDegerleme.KurFarkiDegerlenmedi;

    /// <summary>Banka Adres1 | NVARCHAR</summary>
    public string sck_banka_adres1 { get; set; } = string.Empty;

    /// <summary>Şube Adres2 | NVARCHAR</summary>
    public string sck_sube_adres2 { get; set; } = string.Empty;

    /// <summary>Borçlu Telefon | NVARCHAR</summary>
    public string sck_borclu_tel { get; set; } = string.Empty;

    /// <summary>Çekin Keşide Edildiğİ Şehir | NVARCHAR</summary>
    public string sck_hesapno_sehir { get; set; } = string.Empty;

    /// <summary>Senet Numarası | NVARCHAR</summary>
    public string sck_no { get; set; } = string.Empty;

    /// <summary>Çek Düzenleme Tarihi | DATETIME</summary>
    public DateTime sck_duzen_tarih { get; set; } = DorlariaStatic.MinDate;

    /// <summary>Sahibi Cinsi | TINYINT</summary>
    public HesapHizmetCinsleri sck_sahip_cari_cins { get; set; } = HesapHizmetCinsleri.Carimiz;

    /// <summary>Sahibi Cari Kodu | NVARCHAR</summary>
    public string sck_sahip_cari_kodu { get; set; } = string.Empty;

    /// <summary>Sahibi Cari Grup No | TINYINT</summary>
    public byte sck_sahip_cari_grupno { get; set; } = 0;

    /// <summary>Nerede Cins | TINYINT</summary>
    public HesapHizmetCinsleri sck_nerede_cari_cins { get; set; } = HesapHizmetCinsleri.Carimiz;

    /// <summary>Nerede Cari Kodu | NVARCHAR</summary>
    public string sck_nerede_cari_kodu { get; set; } = "001";

    /// <summary>Nerede Sahibi Cari Grup No | TINYINT</summary>
    public byte sck_nerede_cari_grupno { get; set; } = 0;

    /// <summary>İlk Hareket Tarihi | DATETIME</summary>
    public DateTime sck_ilk_hareket_tarihi { get; set; } = DateTime.Now;

    /// <summary>İlk Evrak Seri | NVARCHAR</summary>
    public string sck_ilk_evrak_seri { get; set; } = "A1";

    /// <summary>İlk Evrak Sıra No | INT</summary>
    public int sck_ilk_evrak_sira_no { get; set; } = 1;

    /// <summary>İlk Evrak Satır No | INT</summary>
    public int sck_ilk_evrak_satir_no { get; set; } = 0;

    /// <summary>Son Hareket Tarihi | DATETIME</summary>
    public DateTime sck_son_hareket_tarihi { get; set; } = DateTime.Now;

    /// <summary>Döviz Kuru | FLOAT</summary>
    public double sck_doviz_kur { get; set; } = 1;

    /// <summary>Senet Çek Pozisyonu | TINYINT</summary>
    public SenetCekPozisyonu sck_sonpoz { get; set; } = SenetCekPozisyonu.Portfoyde;

    /// <summary>İmzası | TINYINT</summary>
    public ImzaSahibi sck_imza { get; set; } = ImzaSahibi.Kendisi;

    /// <summary>Sorumluluk Merkezi | NVARCHAR</summary>
    public string sck_srmmrk { get; set; } = string.Empty;

    /// <summary>Keşide Yeri | NVARCHAR</summary>
    public string sck_kesideyeri { get; set; } = string.Empty;

    /// <summary>TCMBanka Kodu | NVARCHAR</summary>
    public string Sck_TCMB_Banka_kodu { get; set; } = string.Empty;

    /// <summary>TCMBSube Kodu | NVARCHAR</summary>
    public string Sck_TCMB_Sube_kodu { get; set; } = string.Empty;

    /// <summary>TCMBil kodu | NVARCHAR</summary>
    public string Sck_TCMB_il_kodu { get; set; } = string.Empty;

    /// <summary>Tasrayı Yurtdışından Alınacak Senet/Çek Mi | BIT</summary>
    public bool SckTasra_fl { get; set; } = false;

    /// <summary>Proje Kodu | NVARCHAR</summary>
    public string sck_projekodu { get; set; } = string.Empty;

    /// <summary>Masraf 1 | FLOAT</summary>
    public double sck_masraf1 { get; set; } = 0;

    /// <summary>Masraf 1 Sonuçlandırılma | TINYINT</summary>
    public MasrafIsleme sck_masraf1_isleme { get; set; } = MasrafIsleme.MusteriOdeyecek;

    /// <summary>Masraf 2 | FLOAT</summary>
    public double sck_masraf2 { get; set; } = 0;

    /// <summary>Masraf 2 Sonuçlandırılma | TINYINT</summary>
    public MasrafIsleme sck_masraf2_isleme { get; set; } = MasrafIsleme.MusteriOdeyecek;

    /// <summary>Ödül Katkısı Tutarı | FLOAT</summary>
    public double sck_odul_katkisi_tutari { get; set; } = 0;

    /// <summary>Servis Komisyonu Tutarı | FLOAT</summary>
    public double sck_servis_komisyon_tutari { get; set; } = 0;

    /// <summary>Erken Ödeme Faiz Tutarı | FLOAT</summary>
    public double sck_erken_odeme_faiz_tutari { get; set; } = 0;

    /// <summary>Ödül Katkısı Tutarı Kredi Kartı Ekstresine İşlendi Mi | BIT</summary>
    public bool sck_odul_katkisi_tutari_islendi_fl { get; set; } = false;

    /// <summary>Servis Komisyonu Tutarı Kredi Kartı Ekstresine İşlendi Mi | BIT</summary>
    public bool sck_servis_komisyon_tutari_islendi_fl { get; set; } = false;

    /// <summary>Erken Ödeme Faiz Tutarı Kredi Kartı Ekstresine İşlendi Mi | BIT</summary>
    public bool sck_erken_odeme_faiz_tutari_islendi_fl { get; set; } = false;

    /// <summary>Kredi Kartı Tipi | TINYINT</summary>
    public KrediKartiTipi sck_kredi_karti_tipi { get; set; } = KrediKartiTipi.KendiKrediKarti;

    /// <summary>Taksit Sayısı | SMALLINT</summary>
    public short sck_taksit_sayisi { get; set; } = 0;

    /// <summary>Kaçıncı Taksit | SMALLINT</summary>
    public short sck_kacinci_taksit { get; set; } = 0;

    /// <summary>Üye İşyeri No | NVARCHAR</summary>
    public string sck_uye_isyeri_no { get; set; } = string.Empty;

    /// <summary>Kredi Kartı No | NVARCHAR</summary>
    public string sck_kredi_karti_no { get; set; } = string.Empty;

    /// <summary>Provizyon Kodu | NVARCHAR</summary>
    public string sck_provizyon_kodu { get; set; } = string.Empty;

    /// <summary>Diş Yazılım Id | NVARCHAR</summary>
    public string sck_disyazilimid { get; set; } = string.Empty;

    /// <summary>Diş Yazılım Tip | TINYINT</summary>
    public byte sck_disyazilimtip { get; set; } = 0;
}
