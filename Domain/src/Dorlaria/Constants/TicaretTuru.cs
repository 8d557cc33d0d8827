/*
 * Byte-backed trade type with six implicit values, from ToptanYurtIciTicaret 0 to
 * YurtDisiNitelikliYurtIciTicaret 5.
 */
namespace Domain.Dorlaria.Constants;
public enum TicaretTuru : byte
{
    ToptanYurtIciTicaret,
    PerakendeYurtIciTicaret,
    IhracKayitliYurtIciTicaret,
    YurtDisiTicaret,
    YurtDisiNitelikliIhracKayitliTicaret,
    YurtDisiNitelikliYurtIciTicaret
}
