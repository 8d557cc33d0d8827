/*
 * Numbers each application screen. ScreensContainer casts these values to int to name a screen's
 * parent, so these numbers carry the screen hierarchy.
 */
namespace Domain.Aldara.Constants;

public enum ScreenId
{
    FiyatGor = 1,
    DigerIslemler = 2,
    GonderilenEvraklar = 3,
    Ayarlar = 4,
    Kartlar = 5,
    Stoklar = 6,
    StokGenelBilgisi = 7,
    StokFiyatlari = 8,
    DepolardakiMiktarlar = 9,
    Cariler = 10,
    CariGenelBilgisi = 11,
    CariBakiyesi = 12,
    CariIletisimBilgisi = 13,
    AlisEvraklari = 14,
    AlisFaturasi = 15,
    AlisIrsaliyesi = 16,
    IadeAlisFaturasi = 17,
    IadeAlisIrsaliyesi = 18,
    SatisEvraklari = 19,
    SatisFaturasi = 20,
    SatisIrsaliyesi = 21,
    IadeSatisFaturasi = 22,
    IadeCikisIrsaliyesi = 23,
    SayimEvraklari = 24,
    SayimSonuclariGirisFisi = 25,
    Yazdirma = 26,
    TekliEtiket = 27,
    CokluEtiket = 28,
    TransferEvraklari = 29,
    DepolarArasiSevkFisi = 30,
    /// <summary>
    /// This member is declared between 30 and 31 but is set by hand to 45, one past
    /// CariHareketFoyu. Every value is explicit, so declaration order does not matter, and a new
    /// screen needs a number that is not yet used.
    /// </summary>
    DepoalarArasiSevkFisiListe = 45,
    DepolarArasiSatisFisi = 31,
    DepolarArasiNakliyeFisi = 32,
    NakliyeFisiKarsilama = 33,
    SiparisKarsilama = 34,
    SiparisAlisFaturasi = 35,
    SiparisAlisIrsaliyesi = 36,
    DepolarArasiSiparisFisi = 37,
    NormalMalKabulVerilenSiparisFisi = 38,
    SiparisFisi = 39,
    FireFisleri = 40,
    FireFisi = 41,
    DorlariaRaporlari = 42,
    FiyatDegisikligiRaporu = 43,
    CariHareketFoyu = 44,
}
