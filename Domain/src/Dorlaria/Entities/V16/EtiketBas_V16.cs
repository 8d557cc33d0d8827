/*
 * Holds one row of Etkb_ columns as public auto-properties implementing IEntity. After the shared
 * housekeeping block come document number and date fields, then depot, stock, colour, size,
 * barcode and quantity fields. All of them get their values from initialisers.
 */
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
  public class EtiketBas_V16:IEntity
  {
    public Guid Etkb_Guid { get; set; } = Guid.Empty;
    public short Etkb_DBCno { get; set; } = 0;
    public int Etkb_SpecRECno { get; set; } = 0;
    public bool Etkb_iptal { get; set; } = false;
    /// <summary>
    /// This defaults to 0, unlike the fixed non-zero fileid the other entities give their tables.
    /// </summary>
    public short Etkb_fileid { get; set; } = 0;
    public bool Etkb_hidden { get; set; } = false;
    public bool Etkb_kilitli { get; set; } = false;
    public bool Etkb_degisti { get; set; } = false;
    public int Etkb_checksum { get; set; } = 0;
    public short Etkb_create_user { get; set; } = 0;
    public DateTime Etkb_create_date { get; set; } = DateTime.Now;
    public short Etkb_lastup_user { get; set; } = 0;
    public DateTime Etkb_lastup_date { get; set; } = DateTime.Now;
    public string Etkb_special1 { get; set; } = string.Empty;
    public string Etkb_special2 { get; set; } = string.Empty;
    public string Etkb_special3 { get; set; } = string.Empty;
    public string Etkb_evrakno_seri { get; set; } = string.Empty;
    public int Etkb_evrakno_sira { get; set; } = 0;
    /// <summary>
    /// Both document dates, like the create and update stamps, take DateTime.Now when the instance
    /// is built, so an unset date cannot be told apart from a current one.
    /// </summary>
    public DateTime Etkb_evrak_tarihi { get; set; } = DateTime.Now;
    public string Etkb_aciklama { get; set; } = string.Empty;
    public int Etkb_satirno { get; set; } = 0;
    public string Etkb_belge_no { get; set; } = string.Empty;
    public DateTime Etkb_belge_tarih { get; set; } = DateTime.Now;
    public byte Etkb_EtiketTip { get; set; } = 0;
    public byte Etkb_BasimTipi { get; set; } = 0;
    /// <summary>
    /// This and Etkb_BasilacakMiktar are short, so counts above 32767 do not fit, and assigning a
    /// larger int needs a cast that wraps in an unchecked context.
    /// </summary>
    public short Etkb_BasimAdet { get; set; } = 0;
    public int Etkb_DepoNo { get; set; } = 0;
    public string Etkb_StokKodu { get; set; } = string.Empty;
    public int Etkb_RenkNo { get; set; } = 0;
    public int Etkb_BedenNo { get; set; } = 0;
    public string Etkb_Barkodu { get; set; } = string.Empty;
    public short Etkb_BasilacakMiktar { get; set; } = 0;

  }
}
