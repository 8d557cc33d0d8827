/*
 * Byte-backed visit week selector covering only three weeks, from IlkHafta 0 to UcuncuHafta 2.
 */
namespace Domain.Dorlaria.Constants;
public enum ZiyaretHaftasi : byte
{
    IlkHafta,
    IkinciHafta,
    UcuncuHafta
}
