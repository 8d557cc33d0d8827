namespace Domain.Dorlaria.Constants;
/// <summary>
/// Byte values by position: Yuzde is 0, Tutar is 1.
/// </summary>
public enum TeminatAvansSekli : byte
{
    /// <summary>
    /// Yuzde
    /// </summary>
    Yuzde,

    /// <summary>
    /// Tutar
    /// </summary>
    Tutar
}
