using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16;

// CH_ -> Cari Hareket tablosu
public class CurrentAccountTransaction_V16 : IEntity
{
    /// <summary>
    /// Guid.Empty is only a placeholder; a real key must be assigned before the row is stored, or
    /// every new row shares the same id.
    /// </summary>
    public Guid cha_Guid { get; set; } = Guid.Empty;              // Rv Fld    
    public short cha_DBCno { get; set; } = 0;                   // Rv Fld    
    public int cha_SpecRecNo { get; set; } = 0;                   // Rv Fld    
    public bool cha_iptal { get; set; } = false;               // Rv Fld    
    public short cha_fileid { get; set; } = 51;
    public bool cha_hidden { get; set; } = false;              // Rv Fld    
    public bool cha_kilitli { get; set; } = false;             // Rv Fld    
    public bool cha_degisti { get; set; } = false;             // Rv Fld    
    public int cha_CheckSum { get; set; } = 0;                    // Rv Fld    
    public short cha_create_user { get; set; } = 1;
    /// <summary>
    /// Create and update stamps keep the full local time, while transaction and document dates
    /// below take DateTime.Now.Date and drop the time part.
    /// </summary>
    public DateTime cha_create_date { get; set; } = DateTime.Now;
    public short cha_lastup_user { get; set; } = 1;
    public DateTime cha_lastup_date { get; set; } = DateTime.Now;
    public string cha_special1 { get; set; } = string.Empty;
    public string cha_special2 { get; set; } = string.Empty;
    public string cha_special3 { get; set; } = string.Empty;
    public int cha_firmano { get; set; } = 0;                   // Firma Numarası
    public int cha_subeno { get; set; } = 0;                   // Şube Numarası
    /// <summary>
    /// Document type defaults to purchase invoice and direction to debit; a caller writing any
    /// other kind of movement must set both, since the defaults do not agree with each other for
    /// sales.
    /// </summary>
    public CariHareketEvrakTipi cha_evrak_tip { get; set; } = CariHareketEvrakTipi.AlisFaturasi;    // Fatura Belge Türü
    public string cha_evrakno_seri { get; set; } = string.Empty;      // Fatura Belge Seri No
    public int cha_evrakno_sira { get; set; } = 0;                   // Fatura Belge Sıra No
    public int cha_satir_no { get; set; } = 0;                   // Evrağındaki Satır
    public DateTime cha_tarihi { get; set; } = DateTime.Now.Date;            // Fatura Tarihi       
    public CariHareketHareketTipi cha_tip { get; set; } = CariHareketHareketTipi.Borc;             // Hareket Borç/Alacak Tipi
    public CariHareketHareketCinsi cha_cinsi { get; set; } = CariHareketHareketCinsi.Nakit;            // Hareket Cinsi
    public NormalIade cha_normal_Iade { get; set; } = NormalIade.Normal;        // Normal/İade
    public CariHareketPozisyonu cha_tpoz { get; set; } = CariHareketPozisyonu.Acik;             // Açık/Kapalı
    public TicaretTuru cha_ticaret_turu { get; set; } = TicaretTuru.PerakendeYurtIciTicaret;     // TİCARET TÜRÜ
    public string cha_belge_no { get; set; } = string.Empty;          // BELGE NUMARASI
    public DateTime cha_belge_tarih { get; set; } = DateTime.Now.Date;       // BELGE TARİHİ
    public string cha_aciklama { get; set; } = string.Empty;          // AÇIKLAMA
    public string cha_satici_kodu { get; set; } = string.Empty;          // SATICI KODU (Referans SAT_KOD)
    public string cha_EXIMkodu { get; set; } = string.Empty;          // Lojistik Kodu (Referans EIM_KOD) 
    public string cha_projekodu { get; set; } = string.Empty;          // Proje Kodu (Referans PRJ_KODU) 
    public string cha_yat_tes_kodu { get; set; } = string.Empty;          // Yatırım Teşvik Kodu 
    public CariCinsi cha_cari_cins { get; set; } = CariCinsi.AcikHesap;              // Açık Hesap / Diğer Cariler 
    public string cha_kod { get; set; } = string.Empty;          //Cari kodu
    public string cha_ciro_cari_kodu { get; set; } = string.Empty;  // Ciro Cari Kodu
    public byte cha_d_cins { get; set; } = 0;                   // Döviz Türü
    /// <summary>
    /// Exchange rates default to 1 rather than 0 so a row left in local currency converts amount by
    /// amount without division by zero; the alternate rate starts at 0.
    /// </summary>
    public double cha_d_kur { get; set; } = 1;                   // Döviz Kuru
    public double cha_altd_kur { get; set; } = 0;                   // Alt Döviz Kuru
    public byte cha_grupno { get; set; } = 0;                   //Cari Hareketi Grup No
    public string cha_srmrkkodu { get; set; } = string.Empty;          //SERİ MERKEZİ 
    public HesapHizmetCinsleri cha_kasa_hizmet { get; set; } = HesapHizmetCinsleri.Carimiz;    // Kasa Hizmet Türü
    public string cha_kasa_hizkod { get; set; } = string.Empty;          // Kasa Hizmet Kodu
    public byte cha_karsidcinsi { get; set; } = 0;                   //karşı hesabın döviz cinsi
    public double cha_karsid_kur { get; set; } = 1;                   //karşı hesabın dövizkuru
    public byte cha_karsidgrupno { get; set; } = 0;                   //Karşı Cari Hareketin grup numarası
    public string cha_karsisrmrkkodu { get; set; } = string.Empty;          //SERİ MERKEZİ 
    public double cha_miktari { get; set; } = 0;                   // MİKTAR    
    /// <summary>
    /// Amount includes VAT while the subtotal excludes it; for example a subtotal of 100 with 20
    /// VAT gives an amount of 120.
    /// </summary>
    public double cha_meblag { get; set; } = 0;                   // MT. TUTAR (KDV Dahil) 
    public double cha_aratoplam { get; set; } = 0;                   // MT. tutar (KDV Hariç)  
    public double cha_birimfiyat { get; set; } = 0;                   // BİRİM FİYATI 
    public int cha_vade { get; set; } = 0;                      // VADE 
    public double cha_Vade_Farki_Yuz { get; set; } = 0;                   //Vade Farkı Yüzdesi 
    /// <summary>
    /// Discount and expense fields hold the same value in different forms: with and without VAT, in
    /// document currency and in system currency, so changing one requires recomputing its siblings.
    /// </summary>
    public double cha_ft_iskonto1 { get; set; } = 0;                   // İSKONTO 1 (FATURADAKİ İSKONTONUN KDV Dahil PB karşılığı) 
    public double cha_ft_iskonto2 { get; set; } = 0;                   // İSKONTO 2 (FATURADAKİ İSKONTONUN KDV Dahil SİSTEM karşılığı) 
    public double cha_ft_iskonto3 { get; set; } = 0;                   // İSKONTO 3 (FATURADAKİ İSKONTONUN KDV HARİÇ) 
    public double cha_ft_iskonto4 { get; set; } = 0;                   // İSKONTO 4 (FATURADAKİ İSKONTONUN KDV Hariç SİSTEM DEĞERİ) 
    public double cha_ft_iskonto5 { get; set; } = 0;                   // Fatura Dip İskontosunun Rapor karşılığı
    public double cha_ft_iskonto6 { get; set; } = 0;                   // Fatura Dip İskontosunun Rapor doluysa toplam kdvli rapor karşılığı 
    public double cha_ft_masraf1 { get; set; } = 0;                   // MASRAF 1 (FATURADAKİ MASRAFIN KDV Dahil PB karşılığı) 
    public double cha_ft_masraf2 { get; set; } = 0;                   // MASRAF 2 (FATURADAKİ MASRAFIN KDV Dahil SİSTEM karşılığı) 
    public double cha_ft_masraf3 { get; set; } = 0;                   // MASRAF 3 (FATURADAKİ MASRAFIN KDV HARİÇ) 
    public double cha_ft_masraf4 { get; set; } = 0;                   // MASRAF 4 (FATURADAKİ MASRAFIN KDV Hariç SİSTEM DEĞERİ) 
    /// <summary>
    /// Each slot is 1 for a discount and 2 for an expense; 0 is the default and matches neither.
    /// </summary>
    public byte cha_isk_mas1 { get; set; } = 0;                   // İSKONTO/MASRAF1 1:İSKONTO 2:MASRAF
    public byte cha_isk_mas2 { get; set; } = 0;                   // İSKONTO/MASRAF2 1:İSKONTO 2:MASRAF
    public byte cha_isk_mas3 { get; set; } = 0;                   // İSKONTO/MASRAF3 1:İSKONTO 2:MASRAF
    public byte cha_isk_mas4 { get; set; } = 0;                   // İSKONTO/MASRAF4 1:İSKONTO 2:MASRAF
    public byte cha_isk_mas5 { get; set; } = 0;                   // İSKONTO/MASRAF5 1:İSKONTO 2:MASRAF
    public byte cha_isk_mas6 { get; set; } = 0;                   // İSKONTO/MASRAF6 1:İSKONTO 2:MASRAF
    public byte cha_isk_mas7 { get; set; } = 0;                   // İSKONTO/MASRAF7 1:İSKONTO 2:MASRAF
    public byte cha_isk_mas8 { get; set; } = 0;                   // İSKONTO/MASRAF8 1:İSKONTO 2:MASRAF
    public byte cha_isk_mas9 { get; set; } = 0;                   // İSKONTO/MASRAF9 1:İSKONTO 2:MASRAF
    public byte cha_isk_mas10 { get; set; } = 0;                   // İSKONTO/MASRAF10 1:İSKONTO 2:MASRAF
    /// <summary>
    /// When set, the matching discount or expense is spread over the document lines instead of
    /// staying on the document total.
    /// </summary>
    public bool cha_sat_iskmas1 { get; set; } = false;               // 0:NORMAL 1:SATIRA DAĞILECAK
    public bool cha_sat_iskmas2 { get; set; } = false;               // 0:NORMAL 1:SATIRA DAĞILECAK
    public bool cha_sat_iskmas3 { get; set; } = false;               // 0:NORMAL 1:SATIRA DAĞILECAK
    public bool cha_sat_iskmas4 { get; set; } = false;               // 0:NORMAL 1:SATIRA DAĞILECAK
    public bool cha_sat_iskmas5 { get; set; } = false;               // 0:NORMAL 1:SATIRA DAĞILECAK
    public bool cha_sat_iskmas6 { get; set; } = false;               // 0:NORMAL 1:SATIRA DAĞILECAK
    public bool cha_sat_iskmas7 { get; set; } = false;               // 0:NORMAL 1:SATIRA DAĞILECAK
    public bool cha_sat_iskmas8 { get; set; } = false;               // 0:NORMAL 1:SATIRA DAĞILECAK
    public bool cha_sat_iskmas9 { get; set; } = false;               // 0:NORMAL 1:SATIRA DAĞILECAK
    public bool cha_sat_iskmas10 { get; set; } = false;              // 0:NORMAL 1:SATIRA DAĞILECAK    
    public double cha_yuvarlama { get; set; } = 0;                   // Fatura Yuvarlaması  
    public byte cha_StFonPntr { get; set; } = 0;                   // Stopaj Fon Pointer    
    public double cha_stopaj { get; set; } = 0;                   // Stopaj Tutarı 
    public double cha_savsandesfonu { get; set; } = 0;                   // Fatura Üzerindeki Sosyal Sandık Tutarı 
    public double cha_avansmak_damgapul { get; set; } = 0;                   // Avans Makbuzu Damga Pul Tutarı 
    public byte cha_vergipntr { get; set; } = 0;                   // Vergi Pointer için kullanılıyor! 
    public bool cha_vergisiz_fl { get; set; } = false;               // Vergi Muaf Flag 'i
    public double cha_otvtutari { get; set; } = 0;                   // ÖTV TUTARI 
    public bool cha_otvvergisiz_fl { get; set; } = false;              // ÖTV Muaf Flag 'i   
    public byte cha_oiv_pntr { get; set; } = 0;                   // ÖİV POINTERi
    public double cha_oivtutari { get; set; } = 0;                   // ÖİV TUTARI
    public double cha_oiv_vergi { get; set; } = 0;                   // ÖİV SATIR BAZINDA TUTAR
    public bool cha_oivergisiz_fl { get; set; } = false;               // OİV Vergi Muaf Flag 'i    
    /// <summary>
    /// Unset dates use DorlariaStatic.MinDate instead of DateTime.MinValue; keep the same constant
    /// so filters on empty dates keep matching.
    /// </summary>
    public DateTime cha_fis_tarih { get; set; } = DorlariaStatic.MinDate; // Satır Fişnosu
    public int cha_fis_sirano { get; set; } = 0;                   // Satır Fiş Satırnosu
    public string cha_trefno { get; set; } = string.Empty;          // Sipariş veya İrsaliye Referans Numarası
    public SenetCekPozisyonu cha_sntck_poz { get; set; } = SenetCekPozisyonu.Portfoyde;             // Senetteki Portföyde/(Teminatta/Tahsilde/Ciroda/Ödeme Verilmiş) Kaydı 
    public DateTime cha_reftarihi { get; set; } = DorlariaStatic.MinDate; // Sipariş veya İrsaliye Referans Tarihi 
    public byte cha_istisnakodu { get; set; } = 0;                   // Vergi İstisna Kodu    
    public byte cha_pos_hareketi { get; set; } = 0;                   // POS hareketidir.
    /// <summary>
    /// These byte flags use 1 for true and 0 for false, despite the bool-like meaning.
    /// </summary>
    public byte cha_meblag_ana_doviz_icin_gecersiz_fl { get; set; } = 0;           // FARK_ANA_DOVIZ_MEBLAGI_SAKLA. 1 -true
    public byte cha_meblag_alt_doviz_icin_gecersiz_fl { get; set; } = 0;           // FARK_ALTERNATIF_DOVIZ_MEBLAGI_SAKLA. 1 - true
    public byte cha_meblag_orj_doviz_icin_gecersiz_fl { get; set; } = 0;           // FARK_ORJINAL_DOVIZ_MEBLAGI_SAKLA. 1 - true    
    public Guid cha_sip_uid { get; set; } = Guid.Empty;           // Bütünleme Faturası Hareketlerini Kimliklendirebilmek için
    public Guid cha_kirahar_uid { get; set; } = Guid.Empty;           // Kira Anlaşması Evraklarını Kimliklendirebilmek için 
    public DateTime cha_vardiya_tarihi { get; set; } = DorlariaStatic.MinDate; // Muhasebe Vardiyası Staj Takip Kaydı   
    /// <summary>
    /// Shift number is tracked together with company, branch and shift date as one key; changing
    /// only one of them breaks the grouping.
    /// </summary>
    public byte cha_vardiya_no { get; set; } = 0;                   // cha_firmano.cha_subeno.cha_vardiya_tarihi.cha_vardiya_no takip eder.
    public VardiyaEvrakTipi cha_vardiya_evrak_ti { get; set; } = VardiyaEvrakTipi.HizmetSatisi;   // Parent cha_evrak_tip alanındaki Evrak tutar itibari ile hareket/aktarım tipini popülat eder.
    public EFaturaCinsi cha_ebelge_turu { get; set; } = EFaturaCinsi.TemelFatura;        // Cari hesap hareketi e-Belge türü
    public double cha_tevkifat_toplam { get; set; } = 0;                   // Satır tevkifat  tutarı
    public EIslemTuru cha_e_islem_turu { get; set; } = EIslemTuru.Tanimsiz;               // İşlem Türü (TextEnum)
    public FaturaBelgeTuru cha_fatura_belge_turu { get; set; } = FaturaBelgeTuru.Fatura;            // Fatura Belge Türü (int)
    public string cha_diger_belge_adi { get; set; } = string.Empty;          // Fatura Diğer Belge Adı
    /// <summary>
    /// Stored as text, the external key defaults to the all-zero Guid string; a unique value must
    /// be generated per row before it leaves the system.
    /// </summary>
    public string cha_uuid { get; set; } = Guid.Empty.ToString();   // Dış Dünyaya ait Keydir, Eşsiz bir GUID üretir.
    /// <summary>
    /// Address number 1 matches the address row's default adr_adres_no, so by default a document
    /// points to the customer's first address.
    /// </summary>
    public int cha_adres_no { get; set; } = 1;                      // Evrağın gönderildiği Adres Numarası
    public double cha_vergifon_toplam { get; set; } = 0;                   // Toplam Vergi Fonu Birim
    public DateTime cha_ilk_belge_tarihi { get; set; } = DorlariaStatic.MinDate; // e-Fatura Referansı
    public double cha_ilk_belge_doviz_kuru { get; set; } = 0;                   // e-Fatura Referansı
    public string cha_HareketGrupKodu1 { get; set; } = string.Empty;          // Cari Hareket Grup Kodu1
    public string cha_HareketGrupKodu2 { get; set; } = string.Empty;          // Cari Hareket Grup Kodu2
    public string cha_HareketGrupKodu3 { get; set; } = string.Empty;          // Cari Hareket Grup Kodu3  
    public string cha_ebelgeno_seri { get; set; } = string.Empty;          // e-Belge serisi.
    public int cha_ebelgeno_sira { get; set; } = 0;                   // e-Belge serisi altındaki sıra no.
    public string cha_hubid { get; set; } = string.Empty;          // HUB'ın VKN'si
    public string cha_hubglbid { get; set; } = string.Empty;          // HUB'ın GlobalKey'i
    public string cha_disyazilimid { get; set; } = string.Empty;          // Kendi ürünü dışındaki ürünleri ID ile tanımlarız.
    public byte cha_disyazilim_tip { get; set; } = 0;                   // Kendisi hariç ürünlerin Id'sini bilmediğimiz için type ı unknown döneriz.
    public byte cha_bsba_e_belge_mi { get; set; } = 0;                   // BsBa Raporu
    public string cha_eticaret_kanal_kodu { get; set; } = string.Empty;          // e-Ticaret İçin
    public Int16 cha_hizli_satis_kasa_no { get; set; } = 0;                   // Ödeme Planları, Emoney, PayPara, Hızlı Satış Kasa Bilgisi.
    public EBelgeIslemTuru cha_ebelge_Islemturu { get; set; } = EBelgeIslemTuru.Tanimsiz;          // UI e-belge işlem türü
    /// <summary>
    /// Twenty numbered tax slots and twenty matching added-VAT slots; positions correspond by index
    /// and all start at zero.
    /// </summary>
    public bool cha_tevkifat_sifirlandi_fl { get; set; } = false;
    public double cha_vergi1 { get; set; } = 0;
    public double cha_vergi2 { get; set; } = 0;
    public double cha_vergi3 { get; set; } = 0;
    public double cha_vergi4 { get; set; } = 0;
    public double cha_vergi5 { get; set; } = 0;
    public double cha_vergi6 { get; set; } = 0;
    public double cha_vergi7 { get; set; } = 0;
    public double cha_vergi8 { get; set; } = 0;
    public double cha_vergi9 { get; set; } = 0;
    public double cha_vergi10 { get; set; } = 0;
    public double cha_vergi11 { get; set; } = 0;
    public double cha_vergi12 { get; set; } = 0;
    public double cha_vergi13 { get; set; } = 0;
    public double cha_vergi14 { get; set; } = 0;
    public double cha_vergi15 { get; set; } = 0;
    public double cha_vergi16 { get; set; } = 0;
    public double cha_vergi17 { get; set; } = 0;
    public double cha_vergi18 { get; set; } = 0;
    public double cha_vergi19 { get; set; } = 0;
    public double cha_vergi20 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv1 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv2 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv3 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv4 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv5 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv6 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv7 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv8 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv9 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv10 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv11 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv12 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv13 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv14 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv15 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv16 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv17 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv18 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv19 { get; set; } = 0;
    public double cha_ilave_edilecek_kdv20 { get; set; } = 0;
}
