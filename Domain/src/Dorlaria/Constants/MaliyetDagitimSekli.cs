namespace Domain.Dorlaria.Constants;
/// <summary>
/// Each member's value is its position, 0 through 12; MiktarBolSafhaSayisiCarpStandartMaliyet is
/// 12. Reordering or inserting a member shifts every later stored value, so add new ones only at
/// the end.
/// </summary>
public enum MaliyetDagitimSekli : byte
{
    /// <summary>
    /// Sure'ye Gore
    /// </summary>
    SureyeGore,

    /// <summary>
    /// Miktara Gore 
    /// </summary>
    Miktar,

    /// <summary>
    /// Agirliga Gore
    /// </summary>
    Agirlik,

    /// <summary>
    /// Alana Gore
    /// </summary>
    Alan,

    /// <summary>
    /// Hacme Gore
    /// </summary>
    Hacim,

    /// <summary>
    /// Adam/Saate Gore
    /// </summary>
    AdamSaat,

    /// <summary>
    /// Miktara Gore-2
    /// </summary>
    Miktar2,

    /// <summary>
    /// Miktara Gore-3
    /// </summary>
    Miktar3,

    /// <summary>
    /// Miktara Gore-4
    /// </summary>
    Miktar4,

    /// <summary>
    /// Enerjiye Gore-1
    /// </summary>
    Enerji1,

    /// <summary>
    /// Enerjiye Gore-2
    /// </summary>
    Enerji2,

    /// <summary>
    /// [Miktar / Bol Safha Sayisi]
    /// </summary>
    MiktarBolSafhaSayisi,

    /// <summary>
    /// [Miktar / Bol Safha Sayisi * Standart Maliyet]
    /// </summary>
    MiktarBolSafhaSayisiCarpStandartMaliyet
}
