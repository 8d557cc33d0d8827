namespace Domain.Dorlaria.Constants;

/// <summary>
/// Values 0 to 2 by position; member order differs from SatisFiyatOdemePlanUygulamasi, so do not
/// cast between them.
/// </summary>
public enum SatisFiyatDovizIskKamUygulamasi : byte
{
    /// <summary>
    /// Formuldekinin ilk fiyatından
    /// </summary>
    FormuldekiIlkFiyattan,

    /// <summary>
    /// Listeden
    /// </summary>
    Listeden,

    /// <summary>
    /// Sabit
    /// </summary>
    Sabit
};
