/*
 * Byte-backed project status numbered from TeklifVerildi 0 to IptalEdildi 3, so reordering members
 * changes each value.
 */
namespace Domain.Dorlaria.Constants;
public enum ProjeDurumu : byte
{
    TeklifVerildi,
    Kaybedildi,
    Tamamlandi,
    IptalEdildi
}
