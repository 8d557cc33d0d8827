namespace Domain.Dorlaria.Constants;
/// <summary>
/// Byte values by position: Normal is 0, Iade is 1.
/// </summary>
public enum NormalIade : byte
{
    /// <summary>
    /// Normal
    /// </summary>
    Normal,

    /// <summary>
    /// İade
    /// </summary>
    Iade
}
