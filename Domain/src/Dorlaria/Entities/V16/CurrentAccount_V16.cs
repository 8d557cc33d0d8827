/*
 * Holds one record's columns as auto-properties with initializers, so a freshly constructed object
 * already carries a full set of defaults before any caller sets a field. The class has no methods
 * and no validation, and every value comes from its initializers, which run in declaration order
 * on each construction. Several defaults are enum members from Domain.Dorlaria.Constants. Nearly
 * every value type is nullable, so a caller can overwrite a default with null. Columns repeat in
 * numbered groups: triples with no suffix, 1 and 2, and ten blocks of five bank strings suffixed 1
 * through 10.
 */
using QUASATEC.Core.Interfaces;
using Domain.Dorlaria.Constants;

namespace Domain.Dorlaria.Entities.V16
{
    /// <summary>
    /// The class has no static state, and its initializers are evaluated again for each new
    /// instance, so time-based defaults differ from object to object.
    /// </summary>
    public class CurrentAccount_V16 : IEntity
    {
        /// <summary>
        /// No Guid is generated here; a new instance keeps Guid.Empty until a caller assigns one.
        /// Two fresh instances therefore compare equal on this field.
        /// </summary>
        public Guid? cari_Guid { get; set; } = Guid.Empty;
        public short? cari_DBCno { get; set; } = 0;
        public int? cari_SpecRECno { get; set; } = 0;
        public bool? cari_iptal { get; set; } = false;
        /// <summary>
        /// Every new instance starts with the fixed number 31. The employee class uses 104 and the
        /// order class uses 0 for the matching field.
        /// </summary>
        public short? cari_fileid { get; set; } = 31;
        public bool? cari_hidden { get; set; } = false;
        public bool? cari_kilitli { get; set; } = false;
        public bool? cari_degisti { get; set; } = false;
        public int? cari_checksum { get; set; } = 0;
        /// <summary>
        /// The creating user defaults to 1 and the last-update user to 2, so a new object shows
        /// different users in the two fields. The employee class starts both at 1.
        /// </summary>
        public short? cari_create_user { get; set; } = 1;
        /// <summary>
        /// DateTime.Now gives local time. It is called separately here and for cari_lastup_date, so
        /// on one instance the two stamps can differ by a few ticks.
        /// </summary>
        public DateTime? cari_create_date { get; set; } = DateTime.Now;
        public short? cari_lastup_user { get; set; } = 2;
        public DateTime? cari_lastup_date { get; set; } = DateTime.Now;
        /// <summary>
        /// The three special strings start as empty strings, not null, so code reading a new
        /// instance gets "" until a value is assigned.
        /// </summary>
        public string cari_special1 { get; set; } = string.Empty;
        public string cari_special2 { get; set; } = string.Empty;
        public string cari_special3 { get; set; } = string.Empty;
        public string cari_kod { get; set; } = string.Empty;
        public string cari_unvan1 { get; set; } = string.Empty;
        public string cari_unvan2 { get; set; } = string.Empty;
        /// <summary>
        /// Enum defaults are stored as their underlying values, so renumbering a member in
        /// Domain.Dorlaria.Constants changes what new rows store.
        /// </summary>
        public CariHareketTipi? cari_hareket_tipi { get; set; } = CariHareketTipi.MalVeHizmetAlinirVeSatilir;
        /// <summary>
        /// Like the other enum defaults, this stores a constant from Domain.Dorlaria.Constants, and
        /// the nullable wrapper still allows null to be assigned later.
        /// </summary>
        public CariBaglantiTipi? cari_baglanti_tipi { get; set; } = CariBaglantiTipi.Musteri;
        public StokAlimSatimCinsi? cari_stok_alim_cinsi { get; set; } = StokAlimSatimCinsi.ToptanVePerakende;
        /// <summary>
        /// The sales price kind also defaults to ToptanVePerakende, the same value as the purchase side,
        /// not a separate sales value.
        /// </summary>
        public StokAlimSatimCinsi? cari_stok_satim_cinsi { get; set; } = StokAlimSatimCinsi.ToptanVePerakende;
        /// <summary>
        /// First of a triple with no suffix, 1 and 2. The same pattern repeats for
        /// cari_doviz_cinsi, cari_vade_fark_yuz, cari_ufrs_fark_muh_kod and the guarantee and
        /// deposit code fields.
        /// </summary>
        public string cari_muh_kod { get; set; } = string.Empty;
        public string cari_muh_kod1 { get; set; } = string.Empty;
        public string cari_muh_kod2 { get; set; } = string.Empty;
        /// <summary>
        /// The unsuffixed slot starts at 0 while the slots suffixed 1 and 2 start at 255, the
        /// largest value a byte holds. Code that handles the three alike must not assume they share
        /// a default.
        /// </summary>
        public byte? cari_doviz_cinsi { get; set; } = 0;
        public byte? cari_doviz_cinsi1 { get; set; } = 255;
        public byte? cari_doviz_cinsi2 { get; set; } = 255;
        /// <summary>
        /// The three doubles start at 0. As binary floating point they cannot hold most decimal
        /// fractions exactly, so a value such as 0.1 is stored as its nearest approximation.
        /// </summary>
        public double? cari_vade_fark_yuz { get; set; } = 0;
        public double? cari_vade_fark_yuz1 { get; set; } = 0;
        public double? cari_vade_fark_yuz2 { get; set; } = 0;
        /// <summary>
        /// Defaults to KurHesaplamaSekli.DovizAlis. Like the other enum defaults, this stores that
        /// member's underlying value.
        /// </summary>
        public KurHesaplamaSekli? cari_KurHesapSekli { get; set; } = KurHesaplamaSekli.DovizAlis;
        public string cari_vdaire_adi { get; set; } = string.Empty;
        public string cari_vdaire_no { get; set; } = string.Empty;
        public string cari_sicil_no { get; set; } = string.Empty;
        public string cari_VergiKimlikNo { get; set; } = string.Empty;
        /// <summary>
        /// Starts at 1, unlike most integer fields in this class, which start at 0.
        /// </summary>
        public int? cari_satis_fk { get; set; } = 1;
        public CariOdemeCinsi? cari_odeme_cinsi { get; set; } = CariOdemeCinsi.Serbest;
        /// <summary>
        /// A byte, so assigned values must lie in 0 to 255. Integer literals outside that range do
        /// not compile without a cast.
        /// </summary>
        public byte? cari_odeme_gunu { get; set; } = 0;
        public int? cari_odemeplan_no { get; set; } = 0;
        public int? cari_opsiyon_gun { get; set; } = 0;
        public CariOdemeTercihi? cari_cariodemetercihi { get; set; } = CariOdemeTercihi.Nakit;
        public int? cari_fatura_adres_no { get; set; } = 0;
        public int? cari_sevk_adres_no { get; set; } = 0;
        /// <summary>
        /// First of ten blocks of five strings, suffixed 1 to 10, all empty by default. The class
        /// offers no collection over them, so code that walks the blocks has to name each property
        /// or use reflection.
        /// </summary>
        public string cari_banka_tcmb_kod1 { get; set; } = string.Empty;
        public string cari_banka_tcmb_subekod1 { get; set; } = string.Empty;
        public string cari_banka_tcmb_ilkod1 { get; set; } = string.Empty;
        public string cari_banka_hesapno1 { get; set; } = string.Empty;
        public string cari_banka_swiftkodu1 { get; set; } = string.Empty;
        public string cari_banka_tcmb_kod2 { get; set; } = string.Empty;
        public string cari_banka_tcmb_subekod2 { get; set; } = string.Empty;
        public string cari_banka_tcmb_ilkod2 { get; set; } = string.Empty;
        public string cari_banka_hesapno2 { get; set; } = string.Empty;
        public string cari_banka_swiftkodu2 { get; set; } = string.Empty;
        public string cari_banka_tcmb_kod3 { get; set; } = string.Empty;
        public string cari_banka_tcmb_subekod3 { get; set; } = string.Empty;
        public string cari_banka_tcmb_ilkod3 { get; set; } = string.Empty;
        public string cari_banka_hesapno3 { get; set; } = string.Empty;
        public string cari_banka_swiftkodu3 { get; set; } = string.Empty;
        public string cari_banka_tcmb_kod4 { get; set; } = string.Empty;
        public string cari_banka_tcmb_subekod4 { get; set; } = string.Empty;
        public string cari_banka_tcmb_ilkod4 { get; set; } = string.Empty;
        public string cari_banka_hesapno4 { get; set; } = string.Empty;
        public string cari_banka_swiftkodu4 { get; set; } = string.Empty;
        public string cari_banka_tcmb_kod5 { get; set; } = string.Empty;
        public string cari_banka_tcmb_subekod5 { get; set; } = string.Empty;
        public string cari_banka_tcmb_ilkod5 { get; set; } = string.Empty;
        public string cari_banka_hesapno5 { get; set; } = string.Empty;
        public string cari_banka_swiftkodu5 { get; set; } = string.Empty;
        public string cari_banka_tcmb_kod6 { get; set; } = string.Empty;
        public string cari_banka_tcmb_subekod6 { get; set; } = string.Empty;
        public string cari_banka_tcmb_ilkod6 { get; set; } = string.Empty;
        public string cari_banka_hesapno6 { get; set; } = string.Empty;
        public string cari_banka_swiftkodu6 { get; set; } = string.Empty;
        public string cari_banka_tcmb_kod7 { get; set; } = string.Empty;
        public string cari_banka_tcmb_subekod7 { get; set; } = string.Empty;
        public string cari_banka_tcmb_ilkod7 { get; set; } = string.Empty;
        public string cari_banka_hesapno7 { get; set; } = string.Empty;
        public string cari_banka_swiftkodu7 { get; set; } = string.Empty;
        public string cari_banka_tcmb_kod8 { get; set; } = string.Empty;
        public string cari_banka_tcmb_subekod8 { get; set; } = string.Empty;
        public string cari_banka_tcmb_ilkod8 { get; set; } = string.Empty;
        public string cari_banka_hesapno8 { get; set; } = string.Empty;
        public string cari_banka_swiftkodu8 { get; set; } = string.Empty;
        public string cari_banka_tcmb_kod9 { get; set; } = string.Empty;
        public string cari_banka_tcmb_subekod9 { get; set; } = string.Empty;
        public string cari_banka_tcmb_ilkod9 { get; set; } = string.Empty;
        public string cari_banka_hesapno9 { get; set; } = string.Empty;
        public string cari_banka_swiftkodu9 { get; set; } = string.Empty;
        public string cari_banka_tcmb_kod10 { get; set; } = string.Empty;
        public string cari_banka_tcmb_subekod10 { get; set; } = string.Empty;
        public string cari_banka_tcmb_ilkod10 { get; set; } = string.Empty;
        public string cari_banka_hesapno10 { get; set; } = string.Empty;
        public string cari_banka_swiftkodu10 { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to 1 rather than 0. It is a byte, so it is limited to 0 to 255.
        /// </summary>
        public byte? cari_EftHesapNum { get; set; } = 1;
        public string cari_Ana_cari_kodu { get; set; } = string.Empty;
        public string cari_satis_isk_kod { get; set; } = string.Empty;
        public string cari_sektor_kodu { get; set; } = string.Empty;
        public string cari_bolge_kodu { get; set; } = string.Empty;
        public string cari_grup_kodu { get; set; } = string.Empty;
        public string cari_temsilci_kodu { get; set; } = string.Empty;
        public string cari_muhartikeli { get; set; } = string.Empty;
        public bool? cari_firma_acik_kapal { get; set; } = false;
        public bool? cari_BUV_tabi_fl { get; set; } = false;
        /// <summary>
        /// Starts as true, while cari_kilitli starts as false. The two flags are independent
        /// properties with opposite defaults.
        /// </summary>
        public bool? cari_cari_kilitli_flg { get; set; } = true;
        public bool? cari_etiket_bas_fl { get; set; } = false;
        public bool? cari_Detay_incele_flg { get; set; } = false;
        public bool? cari_efatura_fl { get; set; } = false;
        /// <summary>
        /// The three POS values are all doubles, including cari_POS_ongtaksayi, so a fractional
        /// value can be assigned to it without a cast.
        /// </summary>
        public double? cari_POS_ongpesyuzde { get; set; } = 0;
        public double? cari_POS_ongtaksayi { get; set; } = 0;
        public double? cari_POS_ongIskOran { get; set; } = 0;
        /// <summary>
        /// This date is a non-nullable DateTime, unlike the other dates here. It always holds a
        /// value and cannot be set to null.
        /// </summary>
        public DateTime cari_kaydagiristarihi { get; set; } = DateTime.Now;
        /// <summary>
        /// The amount is a double defaulting to 0, so it is subject to the same binary rounding as
        /// the other double fields.
        /// </summary>
        public double? cari_KabEdFCekTutar { get; set; } = 0;
        /// <summary>
        /// Defaults to HalCariTipi.Tuccar. Like the other nullable enum fields, null can still be
        /// assigned later.
        /// </summary>
        public HalCariTipi? cari_hal_caritip { get; set; } = HalCariTipi.Tuccar;
        public double? cari_HalKomYuzdesi { get; set; } = 0;
        public short? cari_TeslimSuresi { get; set; } = 0;
        public string cari_wwwadresi { get; set; } = string.Empty;
        public string cari_EMail { get; set; } = string.Empty;
        public string cari_CepTel { get; set; } = string.Empty;
        public int? cari_VarsayilanGirisDepo { get; set; } = 0;
        public int? cari_VarsayilanCikisDepo { get; set; } = 0;
        public bool? cari_Portal_Enabled { get; set; } = false;
        public string cari_Portal_PW { get; set; } = string.Empty;
        public int? cari_BagliOrtaklisa_Firma { get; set; } = 0;
        public string cari_kampanyakodu { get; set; } = string.Empty;
        /// <summary>
        /// Six independent flags in b/a pairs, one pair each for the unsuffixed, irs and sip
        /// variants. All start false, and nothing in the class keeps a pair in step.
        /// </summary>
        public bool? cari_b_bakiye_degerlendirilmesin_fl { get; set; } = false;
        public bool? cari_a_bakiye_degerlendirilmesin_fl { get; set; } = false;
        public bool? cari_b_irsbakiye_degerlendirilmesin_fl { get; set; } = false;
        public bool? cari_a_irsbakiye_degerlendirilmesin_fl { get; set; } = false;
        public bool? cari_b_sipbakiye_degerlendirilmesin_fl { get; set; } = false;
        public bool? cari_a_sipbakiye_degerlendirilmesin_fl { get; set; } = false;
        public bool? cari_KrediRiskTakibiVar_flg { get; set; } = false;
        public string cari_ufrs_fark_muh_kod { get; set; } = string.Empty;
        public string cari_ufrs_fark_muh_kod1 { get; set; } = string.Empty;
        public string cari_ufrs_fark_muh_kod2 { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to OdemeSekli.VadeyeGore, separate from cari_odeme_cinsi and
        /// cari_cariodemetercihi, which carry their own enum defaults.
        /// </summary>
        public OdemeSekli? cari_odeme_sekli { get; set; } = OdemeSekli.VadeyeGore;
        public string cari_TeminatMekAlacakMuhKodu { get; set; } = string.Empty;
        public string cari_TeminatMekAlacakMuhKodu1 { get; set; } = string.Empty;
        public string cari_TeminatMekAlacakMuhKodu2 { get; set; } = string.Empty;
        public string cari_TeminatMekBorcMuhKodu { get; set; } = string.Empty;
        public string cari_TeminatMekBorcMuhKodu1 { get; set; } = string.Empty;
        public string cari_TeminatMekBorcMuhKodu2 { get; set; } = string.Empty;
        public string cari_VerilenDepozitoTeminatMuhKodu { get; set; } = string.Empty;
        public string cari_VerilenDepozitoTeminatMuhKodu1 { get; set; } = string.Empty;
        public string cari_VerilenDepozitoTeminatMuhKodu2 { get; set; } = string.Empty;
        public string cari_AlinanDepozitoTeminatMuhKodu { get; set; } = string.Empty;
        public string cari_AlinanDepozitoTeminatMuhKodu1 { get; set; } = string.Empty;
        public string cari_AlinanDepozitoTeminatMuhKodu2 { get; set; } = string.Empty;
        /// <summary>
        /// Non-nullable enum, unlike the other enum properties, so it always holds a member value
        /// and cannot be set to null.
        /// </summary>
        public EFaturaCinsi cari_def_efatura_cinsi { get; set; } = EFaturaCinsi.TemelFatura;
        public bool? cari_otv_tevkifatina_tabii_fl { get; set; } = false;
        public string cari_KEP_adresi { get; set; } = string.Empty;
        /// <summary>
        /// Though the type is nullable, the default is the construction time, not null. A new
        /// object therefore reports a start date even if none was chosen.
        /// </summary>
        public DateTime? cari_efatura_baslangic_tarihi { get; set; } = DateTime.Now;
        public string cari_mutabakat_mail_adresi { get; set; } = string.Empty;
        public string cari_mersis_no { get; set; } = string.Empty;
        public string cari_istasyon_cari_kodu { get; set; } = string.Empty;
        public bool? cari_gonderionayi_sms { get; set; } = false;
        public bool? cari_gonderionayi_email { get; set; } = false;
        public bool? cari_eirsaliye_fl { get; set; } = false;
        /// <summary>
        /// Same pattern as the e-invoice start date: a nullable date that still starts at
        /// DateTime.Now, from its own separate call.
        /// </summary>
        public DateTime? cari_eirsaliye_baslangic_tarihi { get; set; } = DateTime.Now;
        public string cari_vergidairekodu { get; set; } = string.Empty;
        public bool? cari_CRM_sistemine_aktar_fl { get; set; } = false;
        public string cari_efatura_xslt_dosya { get; set; } = string.Empty;
        public string cari_pasaport_no { get; set; } = string.Empty;
        /// <summary>
        /// Byte code defaulting to 0. It shares the byte range limit with cari_def_eirsaliye_cinsi,
        /// cari_sirket_turu and cari_faal_terk.
        /// </summary>
        public byte? cari_kisi_kimlik_bilgisi_aciklama_turu { get; set; } = 0;
        public string cari_kisi_kimlik_bilgisi_diger_aciklama { get; set; } = string.Empty;
        public string cari_uts_kurum_no { get; set; } = string.Empty;
        public bool? cari_kamu_kurumu_fl { get; set; } = false;
        public string cari_earsiv_xslt_dosya { get; set; } = string.Empty;
        public bool? cari_Perakende_fl { get; set; } = false;
        public bool? cari_yeni_dogan_mi { get; set; } = false;
        public string cari_eirsaliye_xslt_dosya { get; set; } = string.Empty;
        public byte? cari_def_eirsaliye_cinsi { get; set; } = 0;
        public string cari_ozel_butceli_kurum_carisi { get; set; } = string.Empty;
        public bool? cari_nakakincelenmesi { get; set; } = false;
        public bool? cari_vergimukellefidegil_mi { get; set; } = false;
        public string cari_tasiyicifirma_cari_kodu { get; set; } = string.Empty;
        public string cari_nacekodu_1 { get; set; } = string.Empty;
        public string cari_nacekodu_2 { get; set; } = string.Empty;
        public string cari_nacekodu_3 { get; set; } = string.Empty;
        public byte? cari_sirket_turu { get; set; } = 0;
        public string cari_baba_adi { get; set; } = string.Empty;
        /// <summary>
        /// Last property of the class. It is a byte starting at 0, like the other trailing byte
        /// codes.
        /// </summary>
        public byte? cari_faal_terk { get; set; } = 0;

    }
}
