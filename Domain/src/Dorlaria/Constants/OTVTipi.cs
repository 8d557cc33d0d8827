/*
 * Byte-backed tax type with OTVYok as 0; OTV3a, OTV3b and OTV3c come after OTV4, taking values 5
 * to 7.
 */
namespace Domain.Dorlaria.Constants;
public enum OTVTipi : byte
{
    OTVYok,
    OTV1,
    OTV2,
    OTV3,
    OTV4,
    OTV3a,
    OTV3b,
    OTV3c
}
