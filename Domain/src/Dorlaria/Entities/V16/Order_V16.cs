using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16;

/// <summary>
/// Represents a sales/purchase order in Dorlaria ERP Version 16.
/// A central document for logistics that begins a stock or cash movement.
/// </summary>
public class Order_V16 : IEntity
{
    /// <summary>Sipariş Tekil Kimliği | GUID</summary>
    public Guid sip_Guid { get; set; } = Guid.Empty;

    /// <summary>Sipariş Veritabanı Kimliği | SMALLINT</summary>
    public short sip_DBCno { get; set; } = 0;

    /// <summary>Sipariş Özel Kayıt Kimliği | INT</summary>
    public int sip_SpecRECno { get; set; } = 0;

    /// <summary>İptal Bilgisi | BIT</summary>
    public bool sip_iptal { get; set; } = false;

    /// <summary>Sipariş Dosya Kimliği | SMALLINT</summary>
    public short sip_fileid { get; set; } = 21;

    /// <summary>Gizli Bilgisi | BIT</summary>
    public bool sip_hidden { get; set; } = false;

    /// <summary>Kilitli Bilgisi | BIT</summary>
    public bool sip_kilitli { get; set; } = false;

    /// <summary>Değişti Bilgisi | BIT</summary>
    public bool sip_degisti { get; set; } = false;

    /// <summary>Sipariş Checksum | INT</summary>
    public int sip_checksum { get; set; } = 0;

    /// <summary>Kaydı Oluşturan Kullanıcı | SMALLINT</summary>
    public short sip_create_user { get; set; } = 1;

    /// <summary>Kaydın OluşTURULma Tarihi | DATETIME</summary>
    public DateTime sip_create_date { get; set; } = DateTime.Now;

    /// <summary>Kaydı SOn DeğIştiren Kullanıcı | SMALLINT</summary>
    public short sip_lastup_user { get; set; } = 1;

    /// <summary>Kaydın Son Değiştirilme Tarihi | DATETIME</summary>
    public DateTime sip_lastup_date { get; set; } = DateTime.Now;

    /// <summary>Ozel Alan 1 | NVARCHAR</summary>
    public string sip_special1 { get; set; } = string.Empty;

    /// <summary>Ozel Alan 2 | NVARCHAR</summary>
    public string sip_special2 { get; set; } = string.Empty;

    /// <summary>Ozel Alan 3 | NVARCHAR</summary>
    public string sip_special3 { get; set; } = string.Empty;

    /// <summary>Firma No | INT</summary>
    public int sip_firmano { get; set; } = 0;

    /// <summary>Sube No | INT</summary>
    public int sip_subeno { get; set; } = 0;

    /// <summary>Sip Evrak Tarihi | DATETIME</summary>
    public DateTime sip_tarih { get; set; } = DateTime.Now.Date;

    /// <summary>Sipariş Teslim Tarihi | DATETIME</summary>
    public DateTime sip_teslim_tarih { get; set; } = DateTime.Now.Date;

    /// <summary>Sipariş Tipi (Teklif, Talep, Sipariş) | TINYINT</summary>
    public SiparisTipi sip_tip { get; set; } = SiparisTipi.Talep;

    /// <summary>Sipariş Cinsi (Normal, Iade Siparisi) | TINYINT</summary>
    public SiparisCinsi sip_cins { get; set; } = SiparisCinsi.NormalSiparis;

    /// <summary>Sipariş Evrak Seri | NVARCHAR</summary>
    public string sip_evrakno_seri { get; set; } = string.Empty;

    /// <summary>Sipariş Evrak Sıra Numarası | INT</summary>
    public int sip_evrakno_sira { get; set; } = 0;

    /// <summary>Sipariş Satır Sayısı | INT</summary>
    public int sip_satirno { get; set; } = 0;

    /// <summary>Belge Numarası | NVARCHAR</summary>
    public string sip_belgeno { get; set; } = string.Empty;

    /// <summary>Belge Tarihi | DATETIME</summary>
    public DateTime sip_belge_tarih { get; set; } = DateTime.Now.Date;

    /// <summary>Satıcı Kodu | NVARCHAR</summary>
    public string sip_satici_kod { get; set; } = string.Empty;

    /// <summary>Müşteri Kodu | NVARCHAR</summary>
    public string sip_musteri_kod { get; set; } = string.Empty;

    /// <summary>Stok Kodu | NVARCHAR</summary>
    public string sip_stok_kod { get; set; } = string.Empty;

    /// <summary>Birim Fiyat | FLOAT</summary>
    public double sip_b_fiyat { get; set; } = 0;

    /// <summary>Miktar | FLOAT</summary>
    public double sip_miktar { get; set; } = 0;

    /// <summary>Stok Birim Hareket Tipi | TINYINT</summary>
    public byte sip_birim_pntr { get; set; } = 1;

    /// <summary>Teslim Edilen Miktar | FLOAT</summary>
    public double sip_teslim_miktar { get; set; } = 0;

    /// <summary>Tutar | FLOAT</summary>
    public double sip_tutar { get; set; } = 0;

    /// <summary>İskonto 1 Yüzde | FLOAT</summary>
    public double sip_iskonto_1 { get; set; } = 0;

    /// <summary>İskonto 2 Yüzde | FLOAT</summary>
    public double sip_iskonto_2 { get; set; } = 0;

    /// <summary>İskonto 3 Yüzde | FLOAT</summary>
    public double sip_iskonto_3 { get; set; } = 0;

    /// <summary>İskonto 4 Yüzde | FLOAT</summary>
    public double sip_iskonto_4 { get; set; } = 0;

    /// <summary>İskonto 5 Yüzde | FLOAT</summary>
    public double sip_iskonto_5 { get; set; } = 0;

    /// <summary>İskonto 6 Yüzde | FLOAT</summary>
    public double sip_iskonto_6 { get; set; } = 0;

    /// <summary>Masraf 1 Yüzde | FLOAT</summary>
    public double sip_masraf_1 { get; set; } = 0;

    /// <summary>Masraf 2 Yüzde | FLOAT</summary>
    public double sip_masraf_2 { get; set; } = 0;

    /// <summary>Masraf 3 Yüzde | FLOAT</summary>
    public double sip_masraf_3 { get; set; } = 0;

    /// <summary>Masraf 4 Yüzde | FLOAT</summary>
    public double sip_masraf_4 { get; set; } = 0;

    /// <summary>KDV Doviz Cinsi | TINYINT</summary>
    public byte sip_vergi_pntr { get; set; } = 2;

    /// <summary>KDV Yüzde | FLOAT</summary>
    public double sip_vergi { get; set; } = 0;

    /// <summary>Masraf KDV Pntr | TINYINT</summary>
    public byte sip_masvergi_pntr { get; set; } = 0;

    /// <summary>Masraf KDV Yüzde | FLOAT</summary>
    public double sip_masvergi { get; set; } = 0;

    /// <summary>Operasyon Planı No | INT</summary>
    public int sip_opno { get; set; } = 0;

    /// <summary>Açıklama | NVARCHAR</summary>
    public string sip_aciklama { get; set; } = string.Empty;

    /// <summary>Açıklama 2 | NVARCHAR</summary>
    public string sip_aciklama2 { get; set; } = string.Empty;

    /// <summary>Depo No | INT</summary>
    public int sip_depono { get; set; } = 1;

    /// <summary>Onaylayan Kullanıcı No | SMALLINT</summary>
    public short sip_OnaylayanKulNo { get; set; } = 0;

    /// <summary>Kdv Vergisiz Faturalanacak | BIT</summary>
    public bool sip_vergisiz_fl { get; set; } = false;

    /// <summary>Sipariş Stok Tükendiğinde Kapatılsın | BIT</summary>
    public bool sip_kapat_fl { get; set; } = false;

    /// <summary>Fiyat Promosyonlu | BIT</summary>
    public bool sip_promosyon_fl { get; set; } = false;

    /// <summary>Cari Sorumluluk Merkezi | NVARCHAR</summary>
    public string sip_cari_sormerk { get; set; } = string.Empty;

    /// <summary>Stok Sorumluluk Merkezi | NVARCHAR</summary>
    public string sip_stok_sormerk { get; set; } = string.Empty;

    /// <summary>Cari Grup No | TINYINT</summary>
    public byte sip_cari_grupno { get; set; } = 0;

    /// <summary>Döviz Cinsi | TINYINT</summary>
    public byte sip_doviz_cinsi { get; set; } = 0;

    /// <summary>Döviz Kuru | FLOAT</summary>
    public double sip_doviz_kuru { get; set; } = 1;

    /// <summary>Alt Döviz Kuru | FLOAT</summary>
    public double sip_alt_doviz_kuru { get; set; } = 0;

    /// <summary>Adres No | INT</summary>
    public int sip_adresno { get; set; } = 1;

    /// <summary>Teslim Türü | NVARCHAR</summary>
    public string sip_teslimturu { get; set; } = string.Empty;

    /// <summary>Sipariş Çağrılabilir Mi | BIT</summary>
    public bool sip_cagrilabilir_fl { get; set; } = true;

    /// <summary>Kanban Alt Proje Sipariş UID | GUID</summary>
    public Guid sip_prosip_uid { get; set; } = Guid.Empty;

    /// <summary>İskonto Tipi 1 | TINYINT</summary>
    public IskontoMasrafTipi sip_iskonto1 { get; set; } = IskontoMasrafTipi.BrutToplamdanYuzde;

    /// <summary>İskonto Tipi 2 | TINYINT</summary>
    public IskontoMasrafTipi sip_iskonto2 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;

    /// <summary>İskonto Tipi 3 | TINYINT</summary>
    public IskontoMasrafTipi sip_iskonto3 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;

    /// <summary>İskonto Tipi 4 | TINYINT</summary>
    public IskontoMasrafTipi sip_iskonto4 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;

    /// <summary>İskonto Tipi 5 | TINYINT</summary>
    public IskontoMasrafTipi sip_iskonto5 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;

    /// <summary>İskonto Tipi 6 | TINYINT</summary>
    public IskontoMasrafTipi sip_iskonto6 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;

    /// <summary>Masraf Tipi 1 | TINYINT</summary>
    public IskontoMasrafTipi sip_masraf1 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;

    /// <summary>Masraf Tipi 2 | TINYINT</summary>
    public IskontoMasrafTipi sip_masraf2 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;

    /// <summary>Masraf Tipi 3 | TINYINT</summary>
    public IskontoMasrafTipi sip_masraf3 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;

    /// <summary>Masraf Tipi 4 | TINYINT</summary>
    public IskontoMasrafTipi sip_masraf4 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde;

    /// <summary>İskonto 1 İşlem Bilgisi | BIT</summary>
    public bool sip_isk1 { get; set; } = false;

    /// <summary>İskonto 2 İşlem Bilgisi | BIT</summary>
    public bool sip_isk2 { get; set; } = false;

    /// <summary>İskonto 3 İşlem Bilgisi | BIT</summary>
    public bool sip_isk3 { get; set; } = false;

    /// <summary>İskonto 4 İşlem Bilgisi | BIT</summary>
    public bool sip_isk4 { get; set; } = false;

    /// <summary>İskonto 5 İşlem Bilgisi | BIT</summary>
    public bool sip_isk5 { get; set; } = false;

    /// <summary>İskonto 6 İşlem Bilgisi | BIT</summary>
    public bool sip_isk6 { get; set; } = false;

    /// <summary>Masraf 1 İşlem Bilgisi | BIT</summary>
    public bool sip_mas1 { get; set; } = false;

    /// <summary>Masraf 2 İşlem Bilgisi | BIT</summary>
    public bool sip_mas2 { get; set; } = false;

    /// <summary>Masraf 3 İşlem Bilgisi | BIT</summary>
    public bool sip_mas3 { get; set; } = false;

    /// <summary>Masraf 4 İşlem Bilgisi | BIT</summary>
    public bool sip_mas4 { get; set; } = false;

    /// <summary>Exp-Imp Kodu | NVARCHAR</summary>
    public string sip_Exp_Imp_Kodu { get; set; } = string.Empty;

    /// <summary>Net Kâr Oranı | FLOAT</summary>
    public double sip_kar_orani { get; set; } = 0;

    /// <summary>Sipariş Durumu | TINYINT</summary>
    public SiparisDurumu sip_durumu { get; set; } = SiparisDurumu.StoktanSevkEdilecek;

    /// <summary>Stok UID (Alternatif Malzeme için) | GUID</summary>
    public Guid sip_stal_uid { get; set; } = Guid.Empty;

    /// <summary>Planlanan Miktar | FLOAT</summary>
    public double sip_planlananmiktar { get; set; } = 0;

    /// <summary>Teklif UID | GUID</summary>
    public Guid sip_teklif_uid { get; set; } = Guid.Empty;

    /// <summary>Parti Kodu | NVARCHAR</summary>
    public string sip_parti_kodu { get; set; } = string.Empty;

    /// <summary>Lot No | INT</summary>
    public int sip_lot_no { get; set; } = 0;

    /// <summary>Proje Kodu | NVARCHAR</summary>
    public string sip_projekodu { get; set; } = string.Empty;

    /// <summary>Fiyat Listesi No | INT</summary>
    public int sip_fiyat_liste_no { get; set; } = 1;

    /// <summary>Ötv Tipi | TINYINT</summary>
    public byte sip_Otv_Pntr { get; set; } = 0;

    /// <summary>Ötv Vergi Yüzde | FLOAT</summary>
    public double sip_Otv_Vergi { get; set; } = 0;

    /// <summary>ÖTV Tutarı | FLOAT</summary>
    public double sip_otvtutari { get; set; } = 0;

    /// <summary>Ötv Vergisiz | TINYINT</summary>
    public byte sip_OtvVergisiz_Fl { get; set; } = 0;

    /// <summary>Paket Kodu | NVARCHAR</summary>
    public string sip_paket_kod { get; set; } = string.Empty;

    /// <summary>Rezervasyon UID | GUID</summary>
    public Guid sip_Rez_uid { get; set; } = Guid.Empty;

    /// <summary>Sipariş Hareket Tipi | TINYINT</summary>
    public SiparisHareketTipi sip_harekettipi { get; set; } = SiparisHareketTipi.Stok;

    /// <summary>Yetkili UID | GUID</summary>
    public Guid sip_yetkili_uid { get; set; } = Guid.Empty;

    /// <summary>Kapatma Nedeni Kod | NVARCHAR</summary>
    public string sip_kapatmanedenkod { get; set; } = string.Empty;

    /// <summary>Sipariş Geçerlilik Tarihi | DATETIME</summary>
    public DateTime sip_gecerlilik_tarihi { get; set; } = DorlariaStatic.MinDate;

    /// <summary>Ödeme Evrak Tipi | TINYINT</summary>
    public CariHareketEvrakTipi sip_onodeme_evrak_tip { get; set; } = CariHareketEvrakTipi.AlisFaturasi;

    /// <summary>Ödeme Evrak Seri | NVARCHAR</summary>
    public string sip_onodeme_evrak_seri { get; set; } = string.Empty;

    /// <summary>Ödeme Evrak Sıra Numarası | INT</summary>
    public int sip_onodeme_evrak_sira { get; set; } = 0;

    /// <summary>Rezerve Miktarı | FLOAT</summary>
    public double sip_rezervasyon_miktari { get; set; } = 0;

    /// <summary>Rezervden Teslim Edilen | FLOAT</summary>
    public double sip_rezerveden_teslim_edilen { get; set; } = 0;

    /// <summary>Hareket Grup Kodu 1 | NVARCHAR</summary>
    public string sip_HareketGrupKodu1 { get; set; } = string.Empty;

    /// <summary>Hareket Grup Kodu 2 | NVARCHAR</summary>
    public string sip_HareketGrupKodu2 { get; set; } = string.Empty;

    /// <summary>Hareket Grup Kodu 3 | NVARCHAR</summary>
    public string sip_HareketGrupKodu3 { get; set; } = string.Empty;

    /// <summary>Ölçü 1 | FLOAT</summary>
    public double sip_Olcu1 { get; set; } = 0;

    /// <summary>Ölçü 2 | FLOAT</summary>
    public double sip_Olcu2 { get; set; } = 0;

    /// <summary>Ölçü 3 | FLOAT</summary>
    public double sip_Olcu3 { get; set; } = 0;

    /// <summary>Ölçü 4 | FLOAT</summary>
    public double sip_Olcu4 { get; set; } = 0;

    /// <summary>Ölçü 5 | FLOAT</summary>
    public double sip_Olcu5 { get; set; } = 0;

    /// <summary>Formül Miktar Tipi | TINYINT</summary>
    public byte sip_FormulMiktarNo { get; set; } = 0;

    /// <summary>Formül Miktarı | FLOAT</summary>
    public double sip_FormulMiktar { get; set; } = 0;

    /// <summary>Satış Fiyat Döviz Cinsi | TINYINT</summary>
    public byte sip_satis_fiyat_doviz_cinsi { get; set; } = 0;

    /// <summary>Satış Fiyat Döviz Kuru | FLOAT</summary>
    public double sip_satis_fiyat_doviz_kuru { get; set; } = 0;

    /// <summary>E-Ticaret Kanal Kodu | NVARCHAR</summary>
    public string sip_eticaret_kanal_kodu { get; set; } = string.Empty;

    /// <summary>Tevkifat Türü | TINYINT</summary>
    public byte sip_Tevkifat_turu { get; set; } = 0;

    /// <summary>Ötv Tevkifat Türü | TINYINT</summary>
    public byte sip_otv_tevkifat_turu { get; set; } = 0;

    /// <summary>Ötv Tevkifat Tutarı | FLOAT</summary>
    public double sip_otv_tevkifat_tutari { get; set; } = 0;

    /// <summary>Tevkifat Sıfırlandı Mı | BIT</summary>
    public bool sip_tevkifat_sifirlandi_fl { get; set; } = false;
}
