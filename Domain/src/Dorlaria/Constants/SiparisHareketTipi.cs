namespace Domain.Dorlaria.Constants;
/// <summary>
/// Values 0 to 3 by position: Stok is 0, Demirbas is 3.
/// </summary>
public enum SiparisHareketTipi : byte
{
    /// <summary>
    /// Stok
    /// </summary>
    Stok,

    /// <summary>
    /// Hizmet
    /// </summary>
    Hizmet,

    /// <summary>
    /// Gider 
    /// </summary>
    Gider,

    /// <summary>
    /// Demirbaş
    /// </summary>
    Demirbas
}
