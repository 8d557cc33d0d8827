namespace Domain.Dorlaria.Constants;
/// <summary>
/// Values 0 to 6 by position; Yok is 0, so an uninitialized field reads as Yok. Keep order fixed.
/// </summary>
public enum OIVUygulama : byte
{
    /// <summary>
    /// Yok
    /// </summary>
    Yok,

    /// <summary>
    /// Alış Tutardan
    /// </summary>
    AlisTutardan,

    /// <summary>
    /// Alış Yüzdeyle
    /// </summary>
    AlisYuzdeyle,

    /// <summary>
    /// Satış Tutardan
    /// </summary>
    SatisTutardan,

    /// <summary>
    /// Satış Yüzdeyle
    /// </summary>
    SatisYuzdeyle,

    /// <summary>
    /// Alış Ve Satış Tutardan
    /// </summary>
    AlisVeSatisTutardan,

    /// <summary>
    /// Alış Ve Satış Yüzdeyle
    /// </summary>
    AlisVeSatisYuzdeyle
}
