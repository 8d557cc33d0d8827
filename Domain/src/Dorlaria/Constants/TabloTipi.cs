/*
 * Byte-backed table selector numbered from 1, so the zero default of this enum matches no member.
 */
namespace Domain.Dorlaria.Constants;
public enum TabloTipi : byte
{
    StokHareket = 1,
    CariHareket = 2,
    StokVeCariHareket = 3,
    DepolarArasiSiparis = 4,
    MalKabulSiparisi = 5,
};
