/*
 * Models a document as two linked classes: InterDepotShippingReceiptVirtualTable holds one detail
 * row of sth_ columns, and InterDepotShippingReceiptVirtualTableHeader holds the document number,
 * date and amount. The row reaches its headers through Baslik, and each header reaches one row
 * through detay. Every sth_ field has an initializer, so a row made with new already has a value
 * in each column: every string is empty, every Guid is Guid.Empty, most numbers are 0, and dates
 * are either the current time, today's date or DorlariaStatic.MinDate. The header has no
 * initializers.
 */
using Domain.Aldara.Constants;
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Aldara.Entities;

public class InterDepotShippingReceiptVirtualTable : IEntity
{
    /// <summary>
    /// Fk_EvrakId is the only scalar here without an initializer, so it stays 0 until set.
    /// </summary>
    public int Fk_EvrakId { get; set; }

    /// <summary>
    /// sth_sip_uid, sth_fat_uid, sth_kons_uid and sth_yetkili_uid also start as Guid.Empty; no Guid
    /// is generated here.
    /// </summary>
    public Guid sth_Guid { get; set; } = Guid.Empty;
    public short sth_DBCno { get; set; } = 0;
    public int sth_SpecRECno { get; set; } = 0;
    public bool sth_iptal { get; set; } = false;
    /// <summary>
    /// sth_fileid starts at 16, and the create and last-update user numbers start at 1, not 0.
    /// </summary>
    public short sth_fileid { get; set; } = 16;
    public bool sth_hidden { get; set; } = false;
    public bool sth_kilitli { get; set; } = false;
    public bool sth_degisti { get; set; } = false;
    public int sth_checksum { get; set; } = 0;
    public short sth_create_user { get; set; } = 1;
    /// <summary>
    /// DateTime.Now is read each time an instance is created, so the creation and last-update
    /// stamps carry local time of day. sth_tarih, sth_belge_tarih and sth_malkbl_sevk_tarihi take
    /// .Date and so hold midnight of that day.
    /// </summary>
    public DateTime sth_create_date { get; set; } = DateTime.Now;
    public short sth_lastup_user { get; set; } = 1;
    public DateTime sth_lastup_date { get; set; } = DateTime.Now;
    public string sth_special1 { get; set; } = string.Empty;
    public string sth_special2 { get; set; } = string.Empty;
    public string sth_special3 { get; set; } = string.Empty;
    public int sth_firmano { get; set; } = 0;
    public int sth_subeno { get; set; } = 0;
    public DateTime sth_tarih { get; set; } = DateTime.Now.Date; //date tarih 
    /// <summary>
    /// The four movement enums start at StokHareketTipi.Giris, StokHareketCinsi.Perakende,
    /// NormalIade.Normal and StokHareketEvrakTipi.GirisFaturasi, independent of any other field.
    /// </summary>
    public StokHareketTipi sth_tip { get; set; } = StokHareketTipi.Giris; //byte 
    public StokHareketCinsi sth_cins { get; set; } = StokHareketCinsi.Perakende; //byte 
    public NormalIade sth_normal_iade { get; set; } = NormalIade.Normal; //byte 
    public StokHareketEvrakTipi sth_evraktip { get; set; } = StokHareketEvrakTipi.GirisFaturasi; //byte 
    public string sth_evrakno_seri { get; set; } = string.Empty;
    public int sth_evrakno_sira { get; set; } = 0;
    public int sth_satirno { get; set; } = 0;
    public string sth_belge_no { get; set; } = string.Empty;
    public DateTime sth_belge_tarih { get; set; } = DateTime.Now.Date; //date tarih 
    public string sth_stok_kod { get; set; } = string.Empty;
    /// <summary>
    /// Slot 1 defaults to IskontoMasrafTipi.BrutToplamdanYuzde, while slots 2 to 10 default to
    /// AraToplamdanYuzde. All ten sth_sat_iskmas flags below are false.
    /// </summary>
    public IskontoMasrafTipi sth_isk_mas1 { get; set; } = IskontoMasrafTipi.BrutToplamdanYuzde; //byte  simdilik cekildi
    public IskontoMasrafTipi sth_isk_mas2 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde; //byte  simdilik cekildi
    public IskontoMasrafTipi sth_isk_mas3 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde; //byte  simdilik cekildi
    public IskontoMasrafTipi sth_isk_mas4 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde; //byte  simdilik cekildi
    public IskontoMasrafTipi sth_isk_mas5 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde; //byte  simdilik cekildi
    public IskontoMasrafTipi sth_isk_mas6 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde; //byte  simdilik cekildi
    public IskontoMasrafTipi sth_isk_mas7 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde; //byte  simdilik cekildi
    public IskontoMasrafTipi sth_isk_mas8 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde; //byte  simdilik cekildi
    public IskontoMasrafTipi sth_isk_mas9 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde; //byte  simdilik cekildi
    public IskontoMasrafTipi sth_isk_mas10 { get; set; } = IskontoMasrafTipi.AraToplamdanYuzde; //byte  simdilik cekildi
    public bool sth_sat_iskmas1 { get; set; } = false;
    public bool sth_sat_iskmas2 { get; set; } = false;
    public bool sth_sat_iskmas3 { get; set; } = false;
    public bool sth_sat_iskmas4 { get; set; } = false;
    public bool sth_sat_iskmas5 { get; set; } = false;
    public bool sth_sat_iskmas6 { get; set; } = false;
    public bool sth_sat_iskmas7 { get; set; } = false;
    public bool sth_sat_iskmas8 { get; set; } = false;
    public bool sth_sat_iskmas9 { get; set; } = false;
    public bool sth_sat_iskmas10 { get; set; } = false;
    public byte sth_pos_satis { get; set; } = 0;
    public bool sth_promosyon_fl { get; set; } = false;
    /// <summary>
    /// The account kind defaults to HesapHizmetCinsleri.Carimiz, with an empty sth_cari_kodu.
    /// </summary>
    public HesapHizmetCinsleri sth_cari_cinsi { get; set; } = HesapHizmetCinsleri.Carimiz;
    public string sth_cari_kodu { get; set; } = string.Empty;
    public byte sth_cari_grup_no { get; set; } = 0;
    public string sth_isemri_gider_kodu { get; set; } = string.Empty;
    public string sth_plasiyer_kodu { get; set; } = string.Empty;
    /// <summary>
    /// All three currency kinds are 0, and the three exchange rates, like
    /// sth_satis_fiyat_doviz_kuru further down, start at 1.
    /// </summary>
    public byte sth_har_doviz_cinsi { get; set; } = 0;
    public double sth_har_doviz_kuru { get; set; } = 1;
    public double sth_alt_doviz_kuru { get; set; } = 1;
    public byte sth_stok_doviz_cinsi { get; set; } = 0;
    public double sth_stok_doviz_kuru { get; set; } = 1;
    /// <summary>
    /// sth_miktar and sth_birim_pntr start at 1, while sth_miktar2 and sth_tutar start at 0, so a
    /// fresh row has a quantity of 1 and an amount of 0.
    /// </summary>
    public double sth_miktar { get; set; } = 1;
    public double sth_miktar2 { get; set; } = 0;
    public byte sth_birim_pntr { get; set; } = 1;
    public double sth_tutar { get; set; } = 0;
    public double sth_iskonto1 { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public double sth_iskonto2 { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public double sth_iskonto3 { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public double sth_iskonto4 { get; set; } = 0;// belge iskonto toplamı
    public double sth_iskonto5 { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public double sth_iskonto6 { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public double sth_masraf1 { get; set; } = 0;
    public double sth_masraf2 { get; set; } = 0;
    public double sth_masraf3 { get; set; } = 0;
    public double sth_masraf4 { get; set; } = 0;
    /// <summary>
    /// sth_vergi_pntr is the only nullable pointer: it starts at 0 but may hold null, unlike
    /// sth_masraf_vergi_pntr, sth_otv_pntr and sth_oiv_pntr.
    /// </summary>
    public byte? sth_vergi_pntr { get; set; } = 0;
    public double sth_vergi { get; set; } = 0;
    public byte sth_masraf_vergi_pntr { get; set; } = 0;
    public double sth_masraf_vergi { get; set; } = 0;
    public double sth_netagirlik { get; set; } = 0;
    public int sth_odeme_op { get; set; } = 0;
    public string sth_aciklama { get; set; } = string.Empty;
    public Guid sth_sip_uid { get; set; } = Guid.Empty;
    public Guid sth_fat_uid { get; set; } = Guid.Empty;
    /// <summary>
    /// Both depot numbers default to 1, so a row that sets neither names the same depot on both
    /// sides.
    /// </summary>
    public int sth_giris_depo_no { get; set; } = 1;
    public int sth_cikis_depo_no { get; set; } = 1;
    public DateTime sth_malkbl_sevk_tarihi { get; set; } = DateTime.Now.Date; //date SevkTarihi Eklendiği zaman
    public string sth_cari_srm_merkezi { get; set; } = string.Empty;
    public string sth_stok_srm_merkezi { get; set; } = string.Empty;
    /// <summary>
    /// sth_fis_tarihi and sth_teslim_tarihi default to DorlariaStatic.MinDate rather than today.
    /// Reading MinDate first runs DorlariaStatic's static constructor. That constructor reads
    /// DorlariaConnectionString through ServiceTools.Configuration to set DorlariaStatic.Version,
    /// and any exception inside it is caught, leaving V16.
    /// </summary>
    public DateTime sth_fis_tarihi { get; set; } = DorlariaStatic.MinDate; //date tarih 
    public int sth_fis_sirano { get; set; } = 0;
    public bool sth_vergisiz_fl { get; set; } = false;
    public double sth_maliyet_ana { get; set; } = 0;
    public double sth_maliyet_alternatif { get; set; } = 0;
    public double sth_maliyet_orjinal { get; set; } = 0;
    /// <summary>
    /// sth_adres_no also starts at 1, while the batch code and lot number start empty and 0.
    /// </summary>
    public int sth_adres_no { get; set; } = 1;
    public string sth_parti_kodu { get; set; } = string.Empty;
    public int sth_lot_no { get; set; } = 0;
    public Guid sth_kons_uid { get; set; } = Guid.Empty;
    public string sth_proje_kodu { get; set; } = string.Empty;
    public string sth_exim_kodu { get; set; } = string.Empty;// 1000123
    public byte sth_otv_pntr { get; set; } = 0;// OTV vergi pntrsi
    public double sth_otv_vergi { get; set; } = 0;// OTV Vergisi
    public double sth_brutagirlik { get; set; } = 0;
    /// <summary>
    /// This default differs from DorlariaDocumentType.TradeType, which is ToptanYurtIciTicaret;
    /// nothing here copies one value into the other.
    /// </summary>
    public TicaretTuru sth_disticaret_turu { get; set; } = TicaretTuru.PerakendeYurtIciTicaret; //byte 
    public double sth_otvtutari { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public bool sth_otvvergisiz_fl { get; set; } = false;
    public byte sth_oiv_pntr { get; set; } = 0;// OIV vergi pntrsi
    public double sth_oiv_vergi { get; set; } = 0;// OIV Vergisi
    public bool sth_oivvergisiz_fl { get; set; } = false;
    public int sth_fiyat_liste_no { get; set; } = 0;
    public double sth_oivtutari { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    /// <summary>
    /// The withholding type starts at TevkifatTuru.OTVTevkifatYok, and the transport state starts
    /// at NakliyeDurumu.Yolda with sth_nakliyedeposu 0.
    /// </summary>
    public TevkifatTuru sth_Tevkifat_turu { get; set; } = TevkifatTuru.OTVTevkifatYok; //byte 
    public int sth_nakliyedeposu { get; set; } = 0;
    public NakliyeDurumu sth_nakliyedurumu { get; set; } = NakliyeDurumu.Yolda; //byte 
    public Guid sth_yetkili_uid { get; set; } = Guid.Empty;
    public bool sth_taxfree_fl { get; set; } = false;
    public double sth_ilave_edilecek_kdv { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public string sth_ismerkezi_kodu { get; set; } = string.Empty; //IşYeri Merkezi kodu
    public string sth_HareketGrupKodu1 { get; set; } = string.Empty;
    public string sth_HareketGrupKodu2 { get; set; } = string.Empty;
    public string sth_HareketGrupKodu3 { get; set; } = string.Empty;
    public double sth_Olcu1 { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public double sth_Olcu2 { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public double sth_Olcu3 { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public double sth_Olcu4 { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public double sth_Olcu5 { get; set; } = 0;// 2 ondalık hane kullanılıyor mı?
    public byte sth_FormulMiktarNo { get; set; } = 0;
    public double sth_FormulMiktar { get; set; } = 0;
    public byte sth_eirs_senaryo { get; set; } = 0;
    public byte sth_eirs_tipi { get; set; } = 0;
    public DateTime sth_teslim_tarihi { get; set; } = DorlariaStatic.MinDate; //date 
    public bool sth_matbu_fl { get; set; } = false;
    public byte sth_satis_fiyat_doviz_cinsi { get; set; } = 0;
    public double sth_satis_fiyat_doviz_kuru { get; set; } = 1;
    public string sth_eticaret_kanal_kodu { get; set; } = string.Empty;


    /// <summary>
    /// Baslik starts as an empty list, so headers can be added without a null check.
    /// </summary>
    public virtual ICollection<InterDepotShippingReceiptVirtualTableHeader> Baslik { get; set; } = new List<InterDepotShippingReceiptVirtualTableHeader>();
}

/// <summary>
/// Header of the document. It has no initializers, so EvrakNoSeri is null and BelgeTarihi and
/// CreateDate are DateTime.MinValue until assigned.
/// </summary>
public class InterDepotShippingReceiptVirtualTableHeader : IEntity
{
    public int EvrakID { get; set; }
    public string EvrakNoSeri { get; set; }  // veritabanında bu şekilde çekildiği için bu şekilde yazıldı
    public int EvrakNoSira { get; set; }  // veritabanında bu şekilde çekildiği için bu şekilde yazıldı
    public DateTime BelgeTarihi { get; set; }
    public double Meblag { get; set; }
    public DateTime CreateDate { get; set; }

    /// <summary>
    /// detay is the single row this header refers to, the reverse side of that row's Baslik; it is
    /// null until set.
    /// </summary>
    public virtual InterDepotShippingReceiptVirtualTable detay { get; set; }
}
