namespace Domain.Dorlaria.Constants;
/// <summary>
/// Stored as a byte: MusteriOdeyecek is 0, MasrafaIslenecek is 1.
/// </summary>
public enum MasrafIsleme : byte
{
    /// <summary>
    /// Masraf Musteri Odeyecek
    /// </summary>
    MusteriOdeyecek,

    /// <summary>
    ///  Masrafa Islenecek
    /// </summary>
    MasrafaIslenecek
}
