/*
 * Byte-backed three-state flag whose default, Tanimsiz 0, is distinct from both Var and Yok.
 */
namespace Domain.Dorlaria.Constants;
public enum VergiDetayTipi : byte
{
    Tanimsiz,
    Var,
    Yok
}
