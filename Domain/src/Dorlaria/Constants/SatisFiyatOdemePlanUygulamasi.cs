namespace Domain.Dorlaria.Constants;
/// <summary>
/// Values 0 to 3 by position; FormuldekiIlkFiyattan is 2 here but 0 in
/// SatisFiyatDovizIskKamUygulamasi.
/// </summary>
public enum SatisFiyatOdemePlanUygulamasi : byte
{
    /// <summary>
    /// Listeden
    /// </summary>
    Listeden,

    /// <summary>
    /// Formülden
    /// </summary>
    Formulden,

    /// <summary>
    /// Formuldekinin ilk fiyatından
    /// </summary>
    FormuldekiIlkFiyattan,

    /// <summary>
    /// Sabit
    /// </summary>
    Sabit
}
