namespace Domain.Dorlaria.Constants;
/// <summary>
/// Values 0 to 3 by position; StoktanSevkEdilecekRezerveEdildi is 3, not next to
/// StoktanSevkEdilecek.
/// </summary>
public enum SiparisDurumu : byte
{
    /// <summary>
    /// Stoktan Sevk Edilecek
    /// </summary>
    StoktanSevkEdilecek,

    /// <summary>
    /// Üretilecek
    /// </summary>
    Uretilecek,

    /// <summary>
    /// Satın Alınacak
    /// </summary>
    SatinAlinacak,

    /// <summary>
    /// Stoktan Sevk Edilecek (Rezerve Edildi)
    /// </summary>
    StoktanSevkEdilecekRezerveEdildi
}
