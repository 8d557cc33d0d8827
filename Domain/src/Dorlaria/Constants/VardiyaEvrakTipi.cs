/*
 * Byte-backed shift document type with nine implicit values, where the Market-prefixed members 4
 * to 6 parallel members 1 to 3, and member 8 parallels member 7.
 */
namespace Domain.Dorlaria.Constants;
public enum VardiyaEvrakTipi : byte
{
    HizmetSatisi,
    VardiyaSatisFaturasi,
    VardiyaTahsilatMakbuzu,
    KrediKartlariDekontu,
    MarketVardiyaSatisFaturasi,
    MarketVardiyaTahsilatMakbuzu,
    MarketKrediKartlariDekontu,
    PompaciAcikFazlaDekontu,
    MarketAcikFazlaDekontu
}
