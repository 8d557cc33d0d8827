/*
 * Byte-backed stock movement type where Giris is 0, Cikis is 1 and DepoTransfer is 2.
 */
namespace Domain.Dorlaria.Constants;
public enum StokHareketTipi : byte
{
    Giris,
    Cikis,
    DepoTransfer
}
