/*
 * Byte-backed period choice whose implicit values make UcAylık 0 and Aylik 1.
 */
namespace Domain.Dorlaria.Constants;
public enum Muhtasar : byte
{
    UcAylık,
    Aylik
}
