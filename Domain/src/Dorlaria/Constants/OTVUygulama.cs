namespace Domain.Dorlaria.Constants;
/// <summary>
/// Values 0 to 6 by position; OTVYok is 0 and is the default for an unset field. Reordering members
/// changes the meaning of stored numbers.
/// </summary>
public enum OTVUygulama : byte
{
    /// <summary>
    /// Yok
    /// </summary>
    OTVYok,

    /// <summary>
    /// Alış Tutarı Üzerinden
    /// </summary>
    AlisTutarUzerinden,

    /// <summary>
    /// Alış  Yüzdesi Üzerinden
    /// </summary>
    AlisYuzdeUzerinden,

    /// <summary>
    /// Satış Tutarı Üzerinden
    /// </summary>
    SatisTutarUzerinden,

    /// <summary>
    /// Satış Yüzdesi Üzerinden
    /// </summary>
    SatisYuzdeUzerinden,

    /// <summary>
    /// Alış Ve Satış Tutarı Üzerinden
    /// </summary>
    AlisVeSatisTutarUzerinden,

    /// <summary>
    /// Alış Ve Satış Yüzdesi Üzerinden
    /// </summary>
    AlisVeSatisYuzdeUzerinden
}
