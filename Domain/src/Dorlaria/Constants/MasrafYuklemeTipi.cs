namespace Domain.Dorlaria.Constants;
/// <summary>
/// Positional byte values from 0 (IsMerkezine) to 4 (Kaliba); append new members only at the end.
/// </summary>
public enum MasrafYuklemeTipi : byte
{
    /// <summary>
    /// Is Merkezine
    /// </summary>
    IsMerkezine,

    /// <summary>
    /// Is Emrine
    /// </summary>
    IsEmrine,

    /// <summary>
    /// Urune
    /// </summary>
    Urune,

    /// <summary>
    /// Operasyona
    /// </summary>
    Operasyona,

    /// <summary>
    /// Kaliba
    /// </summary>
    Kaliba
}
