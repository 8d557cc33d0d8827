/*
 * Byte-backed withholding rate kind in which Onda2, Onda5 and Onda7 come after Tam, taking values
 * 8 to 10.
 */
namespace Domain.Dorlaria.Constants;
public enum TevkifatTuru : byte
{
    OTVTevkifatYok,
    Onda3,
    Onda9,
    YirmiBir,
    OtuzIki,
    AltmisBir,
    KirkBes,
    Tam,
    Onda2,
    Onda5,
    Onda7

}
