using Domain.Aldara.Constants;
using Domain.Aldara.Entities;

namespace Domain.Aldara.Constants
{
    /// <summary>
    /// Menu tree of screens; the optional last number names the parent by its numeric ScreenId, not
    /// by position in this list.
    /// </summary>
    public class ScreensContainer
    {
        /// <summary>
        /// Parent numbers must match ScreenId values, e.g. 6 is Stoklar and 29 is
        /// TransferEvraklari; renumbering the enum silently reparents children here.
        /// </summary>
        public static ReadOnlySpan<Screen> ScreenList => new[]
        {
            new Screen(ScreenId.FiyatGor, "Fiyat Gör"),
            new Screen(ScreenId.DigerIslemler, "Diğer İşlemler"),
            new Screen(ScreenId.GonderilenEvraklar, "Gönderilen Evraklar", 2),
            new Screen(ScreenId.Ayarlar, "Ayarlar", 2),

            new Screen(ScreenId.Kartlar, "Kartlar"),
            new Screen(ScreenId.Stoklar, "Stoklar", 5),
            new Screen(ScreenId.StokGenelBilgisi, "Stok Genel Bilgisi", 6),
            new Screen(ScreenId.StokFiyatlari, "Stok Fiyatları", 6),
            new Screen(ScreenId.DepolardakiMiktarlar, "Depolardaki Miktarlar", 6),

            new Screen(ScreenId.Cariler, "Cariler", 5),
            new Screen(ScreenId.CariGenelBilgisi, "Cari Genel Bilgisi", 10),
            new Screen(ScreenId.CariBakiyesi, "Cari Bakiyesi", 10),
            new Screen(ScreenId.CariIletisimBilgisi, "Cari İletişim Bilgisi", 10),
            
            new Screen(ScreenId.AlisEvraklari, "Alış (Giriş) Evrakları"),
            new Screen(ScreenId.AlisFaturasi, "Alış Faturası", 14),
            new Screen(ScreenId.AlisIrsaliyesi, "Alış İrsaliyesi", 14),
            new Screen(ScreenId.IadeAlisFaturasi, "İade Alış Faturası", 14),
            new Screen(ScreenId.IadeAlisIrsaliyesi, "İade Alış İrsaliyesi", 14),
            
            new Screen(ScreenId.SatisEvraklari, "Satış (Çıkış) Evrakları"),
            new Screen(ScreenId.SatisFaturasi, "Satış Faturası", 19),
            new Screen(ScreenId.SatisIrsaliyesi, "Satış İrsaliyesi", 19),
            new Screen(ScreenId.IadeSatisFaturasi, "İade Satış Faturası", 19),
            new Screen(ScreenId.IadeCikisIrsaliyesi, "İade Çıkış İrsaliyesi", 19),
            
            new Screen(ScreenId.SayimEvraklari, "Sayım Evrakları"),
            new Screen(ScreenId.SayimSonuclariGirisFisi, "Sayım Sonuçları Giriş Fişi", 24),
            
            new Screen(ScreenId.Yazdirma, "Yazdırma"),
            new Screen(ScreenId.TekliEtiket, "Tekli Etiket", 26),
            new Screen(ScreenId.CokluEtiket, "Çoklu Etiket", 26),


            // -------------------- N A K L İ Y E --------------------
            new Screen(ScreenId.TransferEvraklari, "Transfer Evrakları"),
            new Screen(ScreenId.DepolarArasiSevkFisi, "Depolar Arası Sevk Fişi", 29),
            new Screen(ScreenId.DepoalarArasiSevkFisiListe, "Depoalar Arası Sevk Fişi Liste", 29),
            new Screen(ScreenId.DepolarArasiSatisFisi, "Depolar Arası Satış Fişi", 29),
            new Screen(ScreenId.DepolarArasiNakliyeFisi, "Depolar Arası Nakliye Fişi", 29),
            new Screen(ScreenId.NakliyeFisiKarsilama, "Nakliye Fişi Karşılama", 29),
            new Screen(ScreenId.SiparisKarsilama, "Sipariş Karşılama"),
            new Screen(ScreenId.SiparisAlisFaturasi, "Siparişe Göre Alış Faturası", 34),
            new Screen(ScreenId.SiparisAlisIrsaliyesi, "Siparişe Göre Alış İrsaliyesi", 34),
            new Screen(ScreenId.DepolarArasiSiparisFisi, "Depolar Arası Sipariş Fişi", 39),
            new Screen(ScreenId.NormalMalKabulVerilenSiparisFisi, "Normal Mal Kabul Verilen Sipariş Fişi", 39),
            new Screen(ScreenId.SiparisFisi, "Sipariş Fişleri"),
            new Screen(ScreenId.FireFisleri, "Fire Fişleri"),
            new Screen(ScreenId.FireFisi, "Fire Fişi", 40),
            new Screen(ScreenId.DorlariaRaporlari, "Dorlaria Raporları"),
            new Screen(ScreenId.FiyatDegisikligiRaporu, "Fiyat Değişikliği Raporu", 42),
            new Screen(ScreenId.CariHareketFoyu, "Cari Hareket Föyü", 42)
        };
    }
}
