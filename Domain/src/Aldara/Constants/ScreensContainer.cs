/*
 * Builds the menu tree of screens. Every ScreenId value appears exactly once, with a Turkish title
 * and, for a child screen, the int value of its parent's ScreenId. Twelve entries have no parent
 * and form the top level. The others nest up to three levels deep, as in Kartlar → Stoklar →
 * StokGenelBilgisi. Code that rebuilds the tree has to resolve parents by id rather than by
 * position, because the list order does not follow the hierarchy.
 */
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;

namespace Domain.Aldara.Constants
{
    /// <summary>
    /// ScreenList is expression-bodied, so every read allocates a fresh array of 45 new Screen
    /// objects. DepolarArasiSiparisFisi and NormalMalKabulVerilenSiparisFisi are listed before
    /// their parent SiparisFisi. DepoalarArasiSevkFisiListe (45) sits among the entries in the 30s.
    /// As a result the list keeps neither parent-first order nor id order. SiparisKarsilama sits
    /// below the transfer divider comment but has no parent of its own. A new ScreenId value gets
    /// no screen entry unless one is added here with a matching parent number.
    /// </summary>
    public class ScreensContainer
    {
        /// <summary>
        /// Parents are given by their ScreenId, so the stored parent number follows the enum value.
        /// </summary>
        public static ReadOnlySpan<Screen> ScreenList => new[]
        {
            new Screen(ScreenId.FiyatGor, "Fiyat Gör"),
            new Screen(ScreenId.DigerIslemler, "Diğer İşlemler"),
            new Screen(ScreenId.GonderilenEvraklar, "Gönderilen Evraklar", (int)ScreenId.DigerIslemler),
            new Screen(ScreenId.Ayarlar, "Ayarlar", (int)ScreenId.DigerIslemler),

            new Screen(ScreenId.Kartlar, "Kartlar"),
            new Screen(ScreenId.Stoklar, "Stoklar", (int)ScreenId.Kartlar),
            new Screen(ScreenId.StokGenelBilgisi, "Stok Genel Bilgisi", (int)ScreenId.Stoklar),
            new Screen(ScreenId.StokFiyatlari, "Stok Fiyatları", (int)ScreenId.Stoklar),
            new Screen(ScreenId.DepolardakiMiktarlar, "Depolardaki Miktarlar", (int)ScreenId.Stoklar),

            new Screen(ScreenId.Cariler, "Cariler", (int)ScreenId.Kartlar),
            new Screen(ScreenId.CariGenelBilgisi, "Cari Genel Bilgisi", (int)ScreenId.Cariler),
            new Screen(ScreenId.CariBakiyesi, "Cari Bakiyesi", (int)ScreenId.Cariler),
            new Screen(ScreenId.CariIletisimBilgisi, "Cari İletişim Bilgisi", (int)ScreenId.Cariler),
            
            new Screen(ScreenId.AlisEvraklari, "Alış (Giriş) Evrakları"),
            new Screen(ScreenId.AlisFaturasi, "Alış Faturası", (int)ScreenId.AlisEvraklari),
            new Screen(ScreenId.AlisIrsaliyesi, "Alış İrsaliyesi", (int)ScreenId.AlisEvraklari),
            new Screen(ScreenId.IadeAlisFaturasi, "İade Alış Faturası", (int)ScreenId.AlisEvraklari),
            new Screen(ScreenId.IadeAlisIrsaliyesi, "İade Alış İrsaliyesi", (int)ScreenId.AlisEvraklari),
            
            new Screen(ScreenId.SatisEvraklari, "Satış (Çıkış) Evrakları"),
            new Screen(ScreenId.SatisFaturasi, "Satış Faturası", (int)ScreenId.SatisEvraklari),
            new Screen(ScreenId.SatisIrsaliyesi, "Satış İrsaliyesi", (int)ScreenId.SatisEvraklari),
            new Screen(ScreenId.IadeSatisFaturasi, "İade Satış Faturası", (int)ScreenId.SatisEvraklari),
            new Screen(ScreenId.IadeCikisIrsaliyesi, "İade Çıkış İrsaliyesi", (int)ScreenId.SatisEvraklari),
            
            new Screen(ScreenId.SayimEvraklari, "Sayım Evrakları"),
            new Screen(ScreenId.SayimSonuclariGirisFisi, "Sayım Sonuçları Giriş Fişi", (int)ScreenId.SayimEvraklari),
            
            new Screen(ScreenId.Yazdirma, "Yazdırma"),
            new Screen(ScreenId.TekliEtiket, "Tekli Etiket", (int)ScreenId.Yazdirma),
            new Screen(ScreenId.CokluEtiket, "Çoklu Etiket", (int)ScreenId.Yazdirma),


            // -------------------- N A K L İ Y E --------------------
            new Screen(ScreenId.TransferEvraklari, "Transfer Evrakları"),
            new Screen(ScreenId.DepolarArasiSevkFisi, "Depolar Arası Sevk Fişi", (int)ScreenId.TransferEvraklari),
            new Screen(ScreenId.DepoalarArasiSevkFisiListe, "Depoalar Arası Sevk Fişi Liste", (int)ScreenId.TransferEvraklari),
            new Screen(ScreenId.DepolarArasiSatisFisi, "Depolar Arası Satış Fişi", (int)ScreenId.TransferEvraklari),
            new Screen(ScreenId.DepolarArasiNakliyeFisi, "Depolar Arası Nakliye Fişi", (int)ScreenId.TransferEvraklari),
            new Screen(ScreenId.NakliyeFisiKarsilama, "Nakliye Fişi Karşılama", (int)ScreenId.TransferEvraklari),
            new Screen(ScreenId.SiparisKarsilama, "Sipariş Karşılama"),
            new Screen(ScreenId.SiparisAlisFaturasi, "Siparişe Göre Alış Faturası", (int)ScreenId.SiparisKarsilama),
            new Screen(ScreenId.SiparisAlisIrsaliyesi, "Siparişe Göre Alış İrsaliyesi", (int)ScreenId.SiparisKarsilama),
            new Screen(ScreenId.DepolarArasiSiparisFisi, "Depolar Arası Sipariş Fişi", (int)ScreenId.SiparisFisi),
            new Screen(ScreenId.NormalMalKabulVerilenSiparisFisi, "Normal Mal Kabul Verilen Sipariş Fişi", (int)ScreenId.SiparisFisi),
            new Screen(ScreenId.SiparisFisi, "Sipariş Fişleri"),
            new Screen(ScreenId.FireFisleri, "Fire Fişleri"),
            new Screen(ScreenId.FireFisi, "Fire Fişi", (int)ScreenId.FireFisleri),
            new Screen(ScreenId.DorlariaRaporlari, "Dorlaria Raporları"),
            new Screen(ScreenId.FiyatDegisikligiRaporu, "Fiyat Değişikliği Raporu", (int)ScreenId.DorlariaRaporlari),
            new Screen(ScreenId.CariHareketFoyu, "Cari Hareket Föyü", (int)ScreenId.DorlariaRaporlari)
        };
    }
}
