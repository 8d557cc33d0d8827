/*
 * Byte-backed reason for a sales price change, numbered implicitly with Serbest as 0.
 */
namespace Domain.Dorlaria.Constants;
public enum SatisFiyatDegisimNedeni : byte
{
    Serbest,
    SatinAlmaSarti,
    KarOrani,
    PromosyonBaslangici,
    PromosyonBitisi
}
