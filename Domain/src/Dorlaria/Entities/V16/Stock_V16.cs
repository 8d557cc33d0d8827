using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    /// <summary>
    /// Row of the stock card table (STOKLAR). The key is the stock code, not the Guid: barcodes and
    /// price changes point at sto_kod. Only the columns the application reads or writes are declared;
    /// every one starts with a value, so a card built from a request can be inserted as it is.
    /// </summary>
    public class Stock_V16 : IEntity
    {
        /// <summary>
        /// Barcodes whose bar_stokkodu equals this stock code.
        /// </summary>
        public virtual ICollection<BarcodeDefinition_V16> BarcodeDefinitions { get; set; } = new List<BarcodeDefinition_V16>();

        /// <summary>
        /// Price change records whose fid_stok_kod equals this stock code.
        /// </summary>
        public virtual ICollection<StockPriceChanges_V16> StockPriceChanges { get; set; } = new List<StockPriceChanges_V16>();

        public Guid sto_Guid { get; set; } = Guid.Empty;
        public DateTime sto_create_date { get; set; } = DateTime.Now;
        public DateTime sto_lastup_date { get; set; } = DateTime.Now;

        public string sto_kod { get; set; } = string.Empty;
        public string sto_isim { get; set; } = string.Empty;
        public string sto_kisa_ismi { get; set; } = string.Empty;
        public string sto_yabanci_isim { get; set; } = string.Empty;

        /// <summary>
        /// Unit names and factors. A negative factor means "this many unit-1 per unit", a positive
        /// one "this many units per unit-1"; 0 means the unit is not defined. Unit 1 is the base
        /// unit, so its factor starts at 1.
        /// </summary>
        public string sto_birim1_ad { get; set; } = string.Empty;
        public double? sto_birim1_katsayi { get; set; } = 1;
        public string sto_birim2_ad { get; set; } = string.Empty;
        public double? sto_birim2_katsayi { get; set; } = 0;
        public string sto_birim3_ad { get; set; } = string.Empty;
        public double? sto_birim3_katsayi { get; set; } = 0;
        public string sto_birim4_ad { get; set; } = string.Empty;
        public double? sto_birim4_katsayi { get; set; } = 0;

        /// <summary>
        /// Tax pointers (not rates): the rate is looked up from the pointer.
        /// </summary>
        public byte? sto_perakende_vergi { get; set; } = 0;
        public byte? sto_toptan_vergi { get; set; } = 0;

        /// <summary>
        /// 1 means sales / goods acceptance are stopped for this card; any other value means not.
        /// </summary>
        public byte sto_satis_dursun { get; set; } = 0;
        public byte sto_malkabul_dursun { get; set; } = 0;

        public double? sto_min_stok { get; set; } = 0;
        public double? sto_max_stok { get; set; } = 0;

        /// <summary>
        /// Main supplier account code; empty when the card has none.
        /// </summary>
        public string sto_sat_cari_kod { get; set; } = string.Empty;
        public StokDetayTakibi sto_detay_takip { get; set; } = StokDetayTakibi.DetayTakipYok;
        public string sto_mensei { get; set; } = string.Empty;
        public bool? sto_pasif_fl { get; set; } = false;

        /// <summary>
        /// Whether size and colour detail are tracked; the barcode's size and colour pointers only
        /// count when these are set.
        /// </summary>
        public bool? sto_bedenli_takip { get; set; } = false;
        public bool? sto_renkDetayli { get; set; } = false;

        public string sto_kategori_kodu { get; set; } = string.Empty;
        public string sto_urun_sorkod { get; set; } = string.Empty;
        public string sto_altgrup_kod { get; set; } = string.Empty;
        public string sto_anagrup_kod { get; set; } = string.Empty;
        public string sto_uretici_kodu { get; set; } = string.Empty;
        public string sto_sektor_kodu { get; set; } = string.Empty;
        public string sto_reyon_kodu { get; set; } = string.Empty;
        public string sto_muhgrup_kodu { get; set; } = string.Empty;
        public string sto_ambalaj_kodu { get; set; } = string.Empty;
        public string sto_marka_kodu { get; set; } = string.Empty;
        public string sto_model_kodu { get; set; } = string.Empty;
        public string sto_renk_kodu { get; set; } = string.Empty;
        public string sto_beden_kodu { get; set; } = string.Empty;
        public string sto_sezon_kodu { get; set; } = string.Empty;
        public string sto_hammadde_kodu { get; set; } = string.Empty;
        public string sto_prim_kodu { get; set; } = string.Empty;
        public string sto_kalkon_kodu { get; set; } = string.Empty;
        public string sto_paket_kodu { get; set; } = string.Empty;
        public string sto_pozisyonbayrak_kodu { get; set; } = string.Empty;
    }
}
