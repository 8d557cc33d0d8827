/*
 * Byte-backed order kind with ten implicit values, NormalSiparis 0 through IsEmirleri 9, so the
 * default is NormalSiparis.
 */
namespace Domain.Dorlaria.Constants;
public enum SiparisCinsi : byte
{
    NormalSiparis,
    KonsinyeSiparis,
    ProformaSiparis,
    DisTicaretSiparisi,
    FasonSiparisi,
    DahiliSarfSiparisi,
    DepolarArasiSiparis,
    SatinAlmaTalebi,
    UretimTalebi,
    IsEmirleri
}
