namespace Business;

/// <summary>
/// Kind of a collection or payment receipt line ("Cinsi"). The values are those of
/// CariHareketHareketCinsi, because the line's kind is parsed into cha_cinsi by its number.
/// </summary>
public enum CollectionPaymentReceiptDetailTypes : byte
{
    Nakit = 0,
    /// <summary>
    /// Müşteri çeki
    /// </summary>
    Çek = 1,
    /// <summary>
    /// Müşteri senedi
    /// </summary>
    Senet = 2,
    /// <summary>
    /// Firma (kendi) çeki, only on payment receipts
    /// </summary>
    FirmaCeki = 3,
    /// <summary>
    /// Firma (kendi) senedi, only on payment receipts
    /// </summary>
    FirmaSenedi = 4,
    /// <summary>
    /// Kredi kartı
    /// </summary>
    KrediKarti = 19
}
