namespace Domain.Dorlaria.Constants;
/// <summary>
/// Byte values by position: TevkifatYok is 0, TevkifatTam is 1.
/// </summary>
public enum OtvTevkifatTuru : byte
{
    /// <summary>
    /// Tevkifat Yok
    /// </summary>
    TevkifatYok,

    /// <summary>
    /// Tevkifat Uygula Tam
    /// </summary>
    TevkifatTam
}
