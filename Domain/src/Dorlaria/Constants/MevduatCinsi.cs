namespace Domain.Dorlaria.Constants;
/// <summary>
/// Values run 0 to 6 by position, VadesizTicari being 0 and DigerMevduat 6; member order must stay
/// fixed because stored numbers depend on it.
/// </summary>
public enum MevduatCinsi : byte
{
    /// <summary>
    /// Vadesiz - Ticari
    /// </summary>
    VadesizTicari,

    /// <summary>
    /// Vadesiz - Tasarruf
    /// </summary>
    VadesizTasarruf,

    /// <summary>
    /// Vadeli - Tasarruf
    /// </summary>
    VadeliTasarruf,

    /// <summary>
    /// Yatırım Fonu
    /// </summary>
    YatirimFonu,

    /// <summary>
    /// Repo
    /// </summary>
    Repo,

    /// <summary>
    /// Bloke
    /// </summary>
    Bloke,

    /// <summary>
    /// Diğer Mevduat
    /// </summary>
    DigerMevduat
}
