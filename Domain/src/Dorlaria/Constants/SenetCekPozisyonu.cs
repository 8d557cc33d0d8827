namespace Domain.Dorlaria.Constants;
/// <summary>
/// Values 0 to 10 by position, Portfoyde being 0 and Odendi 10. Stored numbers depend on this
/// order, so insert nothing in the middle; Diger3 holds slot 5 and must stay to keep later values
/// stable.
/// </summary>
public enum SenetCekPozisyonu : byte
{
    /// <summary>
    /// Portföyde
    /// </summary>
    Portfoyde,

    /// <summary>
    /// Ciro
    /// </summary>
    Ciro,

    /// <summary>
    /// Tahsilde
    /// </summary>
    Tahsilde,

    /// <summary>
    /// Teminatta
    /// </summary>
    Teminatta,

    /// <summary>
    /// IadeEdilen
    /// </summary>
    IadeEdilen,

    /// <summary>
    /// Diger3
    /// </summary>
    Diger3,

    /// <summary>
    /// OdenmediPortfoyde
    /// </summary>
    OdenmediPortfoyde,

    /// <summary>
    /// OdenmediIade
    /// </summary>
    OdenmediIade,

    /// <summary>
    /// Icrada
    /// </summary>
    Icrada,

    /// <summary>
    /// KismenOdendi
    /// </summary>
    KismenOdendi,

    /// <summary>
    /// Odendi
    /// </summary>
    Odendi
}
