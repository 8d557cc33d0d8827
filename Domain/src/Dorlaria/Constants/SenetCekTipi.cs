namespace Domain.Dorlaria.Constants;
/// <summary>
/// Values 0 to 13 by position: MusteriCeki is 0, DepozitoSenedi is 13. The list alternates by owner
/// in groups, but values are purely positional, so the order must not change. A new type must go
/// after DepozitoSenedi to leave existing stored numbers intact. The trailing comma after the last
/// member is allowed by the language and adds nothing.
/// </summary>
public enum SenetCekTipi : byte
{
    /// <summary>
    /// Müşteri Çeki
    /// </summary>
    MusteriCeki,

    /// <summary>
    /// Müşteri Senedi
    /// </summary>
    MusteriSenedi,

    /// <summary>
    /// Kendi Çekimiz
    /// </summary>
    KendiCekimiz,

    /// <summary>
    /// Kendi Senedimiz
    /// </summary>
    KendiSenedimiz,

    /// <summary>
    /// Müşteri Havale Sözü
    /// </summary>
    MusteriHavaleSozu,

    /// <summary>
    /// Müşteri Ödeme Sözü
    /// </summary>
    MusteriOdemeSozu,

    /// <summary>
    /// Müşteri Kredi Kartı
    /// </summary>
    MusteriKrediKarti,

    /// <summary>
    /// Kendi Havale Emrimiz
    /// </summary>
    KendiHavaleEmrimiz,

    /// <summary>
    /// Kendi Ödeme Emrimiz
    /// </summary>
    KendiOdemeEmrimiz,

    /// <summary>
    /// Kendi Kredi Kartımız
    /// </summary>
    KendiKrediKartimiz,

    /// <summary>
    /// Müşteri Teminat Mektubu
    /// </summary>
    MusteriTeminatMektubu,

    /// <summary>
    /// Firma Teminat Mektubu
    /// </summary>
    FirmaTeminatMektubu,

    /// <summary>
    /// Depozito Çeki
    /// </summary>
    DepozitoCeki,

    /// <summary>
    /// Depozito Senedi
    /// </summary>
    DepozitoSenedi,
}
