/*
 * Byte-backed visit frequency in which ZiyaretEdilmeyecek is implicitly 0 and the other members
 * are explicitly 1 to 12, with UcHaftadaBir placed at 8 after YildaBir.
 */
namespace Domain.Dorlaria.Constants;
public enum ZiyaretPeryodu : byte
{
    ZiyaretEdilmeyecek,
    HerGun = 1,
    HaftaBir = 2,
    OnBesGundeBir = 3,
    AydaBir = 4,
    UcAydaBir = 5,
    AltiAydaBir = 6,
    YildaBir = 7,
    UcHaftadaBir = 8,
    HaftadaIki = 9,
    HaftadaUc = 10,
    HaftadaDort = 11,
    HaftadaBes = 12
}
