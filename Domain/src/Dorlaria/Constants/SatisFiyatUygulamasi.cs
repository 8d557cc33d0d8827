namespace Domain.Dorlaria.Constants;
/// <summary>
/// Byte values by position: Listeden is 0, Formulden is 1.
/// </summary>
public enum SatisFiyatUygulamasi : byte
{
    /// <summary>
    /// Listeden
    /// </summary>
    Listeden,

    /// <summary>
    /// Formülden
    /// </summary>
    Formulden
}
