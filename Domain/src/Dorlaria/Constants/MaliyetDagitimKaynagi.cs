namespace Domain.Dorlaria.Constants;
/// <summary>
/// Stored as a byte starting at 0; keep member order fixed to preserve stored values.
/// </summary>
public enum MaliyetDagitimKaynagi : byte
{
    /// <summary>
    /// Hesaptan
    /// </summary>
    Hesaptan,

    /// <summary>
    /// Sorumluluk Merkezi Ozel
    /// </summary>
    SorumlulukMerkeziOzel
}
