/*
 * Byte-backed electronic label type, with StandartEtiket as the zero default.
 */
namespace Domain.Dorlaria.Constants;
public enum StokElektronikEtiketTipi : byte
{
    StandartEtiket,
    KucukEtiket,
    MeyveSebzeEtiketi
}
