/*
 * Byte-backed stock kind with twelve implicit values, from TicariMal 0 through TemelHammadde 11.
 */
namespace Domain.Dorlaria.Constants;
public enum StokCinsi : byte
{
    TicariMal,
    IlkMadde,
    AraMamul,
    YariMamul,
    Mamul,
    YanMamul,
    IsletmeMalzemesi,
    TuketimMalzemesi,
    YedekParca,
    AkaryakitStok,
    MontajReceteliMamul,
    TemelHammadde
}
