/*
 * Holds one barcode definition row as plain settable properties with fixed defaults, plus a Stock
 * reference that sits outside the bar_ set. Nothing in this class ties bar_stokkodu to Stock, so
 * code that fills an instance has to keep the two consistent.
 */
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Attributes;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    [DatabaseObject("TBLSTOKBARKOD")]
    public class BarcodeDefinition_V16 : IEntity
    {

        /// <summary>
        /// Nullable and tagged Ignore, unlike the bar_ properties, so it may be null on any
        /// instance and needs a check before use; being virtual, a derived type can override it.
        /// </summary>
        [Ignore] public virtual Stock_V16? Stock { get; set; }

        public Guid bar_Guid { get; set; } = Guid.Empty;
        public short bar_DBCno { get; set; } = 0;
        public int bar_SpecRECno { get; set; } = 0;
        public bool bar_iptal { get; set; } = false;
        public short bar_fileid { get; set; } = (short)DosyaNumaralari.StokBarkod;
        public bool bar_hidden { get; set; } = false;
        public bool bar_kilitli { get; set; } = false;
        public bool bar_degisti { get; set; } = false;

        public int bar_checksum { get; set; } = 0;
        /// <summary>
        /// Both the creator and last-updater defaults here are user 4.
        /// </summary>
        public short bar_create_user { get; set; } = 4;
        public DateTime bar_create_date { get; set; } = DateTime.Now;
        public short bar_lastup_user { get; set; } = 4;
        public DateTime bar_lastup_date { get; set; } = DateTime.Now;
        public string bar_special1 { get; set; } = string.Empty;
        public string bar_special2 { get; set; } = string.Empty;
        public string bar_special3 { get; set; } = string.Empty;

        public string bar_kodu { get; set; } = string.Empty;

        public string bar_stokkodu { get; set; } = string.Empty;

        public string bar_partikodu { get; set; } = string.Empty;

        public int bar_lotno { get; set; } = 0;

        public string bar_serino_veya_bagkodu { get; set; } = string.Empty;


        public BarkodTipi bar_barkodtipi { get; set; } = BarkodTipi.Ean13;


        public BarkodIcerikBilgisiTuru bar_icerigi { get; set; } = BarkodIcerikBilgisiTuru.Kod;

        /// <summary>
        /// bar_birimpntr starts at 1 while bar_bedenpntr and bar_renkpntr start at 0; all three are
        /// bytes, so each is limited to 0 through 255.
        /// </summary>
        public byte bar_birimpntr { get; set; } = 1;
        public bool bar_master { get; set; } = false;
        public byte bar_bedenpntr { get; set; } = 0;
        public byte bar_renkpntr { get; set; } = 0;

        public BarkodBaglantiTipi bar_baglantitipi { get; set; } = BarkodBaglantiTipi.StokBarkodu;

        public Guid bar_har_uid { get; set; } = Guid.Empty;
        public string bar_asortitanimkodu { get; set; } = string.Empty;

    }
}
