/*
 * Byte-backed delivery method for notices, numbered implicitly from Elden 0 through Kurye 3.
 */
namespace Domain.Dorlaria.Constants;
public enum TebligatSekli : byte
{
    Elden,
    Mail,
    Kargo,
    Kurye
}
