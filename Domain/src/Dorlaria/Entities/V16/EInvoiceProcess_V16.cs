/*
 * Records the processing state of one e-invoice document as public auto-properties implementing
 * IEntity. The shared housekeeping block comes first, then the document keys, then a run of
 * processing steps. Most of these steps are stored as a flag, a user number and a date. Most flags
 * start false, user numbers start at 0 and dates start at DorlariaStatic.MinDate, so a new
 * instance mostly reads as untouched. The enum types come from Domain.Dorlaria.Constants.
 */
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    public class EInvoiceProcess_V16:IEntity
    {
        // ReSharper disable InconsistentNaming
        public Guid efi_Guid { get; set; } = Guid.Empty;
        public short efi_DBCno { get; set; } = 0;
        public int efi_SpecRECno { get; set; } = 0;
        public bool efi_iptal { get; set; } = false;
        public short efi_fileid { get; set; } = 559;
        public bool efi_hidden { get; set; } = false;
        public bool efi_kilitli { get; set; } = false;
        public bool efi_degisti { get; set; } = false;
        public int efi_checksum { get; set; } = 0;
        public short efi_create_user { get; set; } = 1;
        public DateTime efi_create_date { get; set; } = DateTime.Now;
        public short efi_lastup_user { get; set; } = 1;
        public DateTime efi_lastup_date { get; set; } = DateTime.Now;
        public string efi_special1 { get; set; } = string.Empty;
        public string efi_special2 { get; set; } = string.Empty;
        public string efi_special3 { get; set; } = string .Empty;
        /// <summary>
        /// Borc and AlisFaturasi are fixed initial values and are not derived from any document.
        /// </summary>
        public CariHareketHareketTipi efi_tip { get; set; } = CariHareketHareketTipi.Borc;
        public string efi_evrakno_seri { get; set; } = string.Empty;
        public int efi_evrakno_sira { get; set; } = 0;
        public CariHareketEvrakTipi efi_evrak_tipi { get; set; } = CariHareketEvrakTipi.AlisFaturasi;
        public string efi_gib_seri_sira { get; set; } = string.Empty;
        /// <summary>
        /// This is a string, not a Guid, filled from Guid.Empty through ToString and ToUpper, so it
        /// holds the hyphenated 36-character form; comparing it with another Guid's string needs
        /// the same format and case.
        /// </summary>
        public string efi_uuid { get; set; } = Guid.Empty.ToString().ToUpper();
        public bool efi_onaylandi_fl { get; set; } = false;
        public short efi_OnaylayanKulNo { get; set; } = 0;
        /// <summary>
        /// Every unset step date uses DorlariaStatic.MinDate rather than DateTime.MinValue; compare
        /// against that constant to test "not done".
        /// </summary>
        public DateTime efi_onaylama_tarihi { get; set; } = DorlariaStatic.MinDate;
        /// <summary>
        /// This defaults to Kabul even though efi_kabuledildi_fl starts false, so this field alone
        /// does not show that acceptance took place.
        /// </summary>
        public EFaturaKabulRed efi_islem_tipi { get; set; } = EFaturaKabulRed.Kabul;
        /// <summary>
        /// This is an int count kept beside the efi_yazdirma_fl flag, user and date, and nothing in
        /// this class keeps them in step.
        /// </summary>
        public int efi_yazdirma_sayisi { get; set; } = 0;
        /// <summary>
        /// Unlike every other flag in this class, this one starts true, with creator user number 3,
        /// while its date still starts at DorlariaStatic.MinDate. A fresh instance therefore
        /// reports creation without a creation time.
        /// </summary>
        public bool efi_efaturaolustu_fl { get; set; } = true;
        public short efi_efaturaolusturanKulNo { get; set; } = 3;
        public DateTime efi_efaturaolusturmatarihi { get; set; } = DorlariaStatic.MinDate;
        public bool efi_kabuledildi_fl { get; set; } = false;
        public short efi_kabuledenKulNo { get; set; } = 0;
        public DateTime efi_kabuletme_tarihi { get; set; } = DorlariaStatic.MinDate;
        public bool efi_rededildi_fl { get; set; } = false;
        public short efi_rededenKulNo { get; set; } = 0;
        public DateTime efi_rededilme_tarihi { get; set; } = DorlariaStatic.MinDate;
        public bool efi_gonderildi_fl { get; set; } = false;
        public short efi_gonderenKulNo { get; set; } = 0;
        public DateTime efi_gonderim_tarihi { get; set; } = DorlariaStatic.MinDate;
        public bool efi_baglama_fl { get; set; } = false;
        public short efi_baglayanKulNo { get; set; } = 0;
        public DateTime efi_baglama_tarihi { get; set; } = DorlariaStatic.MinDate;
        public bool efi_bagsil_fl { get; set; } = false;
        public short efi_bagsilenKulNo { get; set; } = 0;
        public DateTime efi_bagisil_tarihi { get; set; } = DorlariaStatic.MinDate;
        public bool efi_icerikabul_fl { get; set; } = false;
        public short efi_icerikabuledenKulNo { get; set; } = 0;
        public DateTime efi_icerikabul_tarihi { get; set; } = DorlariaStatic.MinDate;
        public bool efi_yazdirma_fl { get; set; } = false;
        public short efi_YazdiranKulNo { get; set; } = 0;
        public DateTime efi_Yazdirma_tarihi { get; set; } = DorlariaStatic.MinDate;
        public EFaturaIslemTipi efi_efaturaislem_tipi { get; set; } = EFaturaIslemTipi.EArsiv;
        public bool efi_fpgonderildi_fl { get; set; } = false;
        public short efi_fpgonderenKulNo { get; set; } = 0;
        public DateTime efi_fpgonderim_tarihi { get; set; } = DorlariaStatic.MinDate;
        /// <summary>
        /// This capital-I flag is a separate property from the housekeeping efi_iptal near the top,
        /// and both default to false.
        /// </summary>
        public bool efi_Iptal_fl { get; set; } = false;
        public short efi_IptaledenKulNo { get; set; } = 0;
        public DateTime efi_Iptal_tarihi { get; set; } = DorlariaStatic.MinDate;
        public string efi_Earsiv_iptal_nedeni { get; set; } = string.Empty;
        /// <summary>
        /// This date is paired with the reason string before it rather than with a user number,
        /// unlike the other step dates.
        /// </summary>
        public DateTime efi_Earsiv_iptal_tarihi { get; set; } = DorlariaStatic.MinDate;
        public string efi_EfaturaaQueueuuid { get; set; } = string.Empty;
        /// <summary>
        /// The delivering and receiving parties each start with a Guid.Empty identifier and empty
        /// name strings.
        /// </summary>
        public Guid efi_teslimeden_uid { get; set; } = Guid.Empty;
        public string efi_teslimeden_adi { get; set; } = string.Empty;
        public string efi_teslimeden_soyadi { get; set; } = string .Empty;
        public Guid efi_teslimalan_uid { get; set; } = Guid.Empty;
        public string efi_teslimalan_adi { get; set; } = string .Empty;
        public string efi_teslimalan_soyadi { get; set; } = string .Empty;
        public string efi_carikod { get; set; } = string.Empty;
        public bool efi_shematron_gecmedi_fl { get; set; } = false;
        public string efi_Not { get; set; } = string.Empty;

        // ReSharper restore InconsistentNaming
    }
}
