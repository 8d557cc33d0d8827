namespace Domain.Dorlaria.Constants;
/// <summary>
/// Values are positional from 0 and stored as a byte, so reordering or inserting members changes
/// stored meaning.
/// </summary>
public enum MaliMuhurTipi : byte
{
    /// <summary>
    /// Akis
    /// </summary>
    Akis,

    /// <summary>
    /// Gem-Safe
    /// </summary>
    GemSafe,

    /// <summary>
    /// Siemens
    /// </summary>
    Seimens,

    /// <summary>
    /// Star-COS
    /// </summary>
    StarCOS,

    /// <summary>
    /// Aladdin
    /// </summary>
    Aladdin,

    /// <summary>
    /// Gelişmiş E-İmza
    /// </summary>
    Gelismis
}
