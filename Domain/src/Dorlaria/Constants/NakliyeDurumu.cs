/*
 * Byte-backed shipment state where Yolda is 0 (in transit) and TeslimEdildi is 1 (delivered).
 */
namespace Domain.Dorlaria.Constants;
public enum NakliyeDurumu : byte
{
    Yolda,
    TeslimEdildi
}
