namespace Domain.Dorlaria.Constants;
/// <summary>
/// Values 0 to 5 by position; DetayTakipYok is 0, so an unset field means no detail tracking.
/// </summary>
public enum StokDetayTakibi : byte
{
    /// <summary>
    /// Detay Takip Yok
    /// </summary>
    DetayTakipYok,

    /// <summary>
    /// Parti Bazında
    /// </summary>
    PartiBazinda,

    /// <summary>
    /// Parti/Lot Bazında
    /// </summary>
    PartiLotBazinda,

    /// <summary>
    /// Seri No Bazında
    /// </summary>
    SeriNoBazinda,

    /// <summary>
    /// Bağ Bazında
    /// </summary>
    BagBazinda,

    /// <summary>
    /// Parti/Lot-Bağ Bazında
    /// </summary>
    PartiLotBagBazinda
}
