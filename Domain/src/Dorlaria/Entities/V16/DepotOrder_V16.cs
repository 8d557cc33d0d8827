/*
 * Holds one line's columns as auto-properties with defaults and no behavior. Every value type is
 * non-nullable, and every numeric default is zero, including the file number and both user
 * numbers. No enums are used. The four dates each come from their own DateTime.Now call at
 * construction.
 */
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    public class DepotOrder_V16 : IEntity
    {
        /// <summary>
        /// Starts as Guid.Empty, the same as ssip_stal_uid, and no Guid is generated here.
        /// </summary>
        public Guid ssip_Guid { get; set; } = Guid.Empty;
        public short ssip_DBCno { get; set; } = 0;
        public int ssip_SpecRECno { get; set; } = 0;
        public bool ssip_iptal { get; set; } = false;
        public short ssip_fileid { get; set; } = 0;
        public bool ssip_hidden { get; set; } = false;
        public bool ssip_kilitli { get; set; } = false;
        public bool ssip_degisti { get; set; } = false;
        public int ssip_checksum { get; set; } = 0;
        public short ssip_create_user { get; set; } = 0;
        public DateTime ssip_create_date { get; set; } = DateTime.Now;
        public short ssip_lastup_user { get; set; } = 0;
        public DateTime ssip_lastup_date { get; set; } = DateTime.Now;
        public string ssip_special1 { get; set; } = string.Empty;
        public string ssip_special2 { get; set; } = string.Empty;
        public string ssip_special3 { get; set; } = string.Empty;
        public int ssip_firmano { get; set; } = 0;
        public int ssip_subeno { get; set; } = 0;
        /// <summary>
        /// ssip_tarih, ssip_teslim_tarih, ssip_belge_tarih and ssip_gecerlilik_tarihi all default
        /// to the construction time. They can differ by ticks, and no ordering between them is
        /// checked.
        /// </summary>
        public DateTime ssip_tarih { get; set; } = DateTime.Now;
        public DateTime ssip_teslim_tarih { get; set; } = DateTime.Now;
        public string ssip_evrakno_seri { get; set; } = string.Empty;
        /// <summary>
        /// Together with ssip_evrakno_seri and ssip_satirno, this starts at its empty or zero
        /// default, and nothing here assigns or checks it.
        /// </summary>
        public int ssip_evrakno_sira { get; set; } = 0;
        public int ssip_satirno { get; set; } = 0;
        public string ssip_belgeno { get; set; } = string.Empty;
        public DateTime ssip_belge_tarih { get; set; } = DateTime.Now;
        public string ssip_stok_kod { get; set; } = string.Empty;
        /// <summary>
        /// ssip_miktar, ssip_b_fiyat and ssip_tutar are independent doubles. Nothing here computes
        /// one from the others, so setting one leaves the rest unchanged.
        /// </summary>
        public double ssip_miktar { get; set; } = 0;
        public double ssip_b_fiyat { get; set; } = 0;
        public double ssip_tutar { get; set; } = 0;
        public double ssip_teslim_miktar { get; set; } = 0;
        public string ssip_aciklama { get; set; } = string.Empty;
        /// <summary>
        /// The two integer fields both start at 0, so a new object has equal values in them until
        /// one is assigned.
        /// </summary>
        public int ssip_girdepo { get; set; } = 0;
        public int ssip_cikdepo { get; set; } = 0;
        public bool ssip_kapat_fl { get; set; } = false;
        public short ssip_birim_pntr { get; set; } = 0;
        public int ssip_fiyat_liste_no { get; set; } = 0;
        public Guid ssip_stal_uid { get; set; } = Guid.Empty;
        public string ssip_paket_kod { get; set; } = string.Empty;
        public string ssip_kapatmanedenkod { get; set; } = string.Empty;
        public string ssip_projekodu { get; set; } = string.Empty;
        public string ssip_sormerkezi { get; set; } = string.Empty;
        public DateTime ssip_gecerlilik_tarihi { get; set; } = DateTime.Now;
        /// <summary>
        /// Both reservation doubles start at 0, and no rule ties the second to the first.
        /// </summary>
        public double ssip_rezervasyon_miktari { get; set; } = 0;
        public double ssip_rezerveden_teslim_edilen { get; set; } = 0;
    }
}
