namespace Domain.Dorlaria.Constants;
/// <summary>
/// Values 0 to 2 by position; the default 0 means no barcode is generated automatically.
/// </summary>
public enum OtomatikBarkodAcmaSekli : byte
{
    /// <summary>
    /// Otomatik Barkod Oluşturulmasın
    /// </summary>
    OtomatikBarkodOlusturulmasin,

    /// <summary>
    /// Detay Takip Şekline Göre Otomatik Barkod Oluşturulsun
    /// </summary>
    DetayTakipSeklineGoreOtomatikBarkodOlusturulsun,

    /// <summary>
    /// Her Giriş Kaydı İçin Barkod Oluşturulsun
    /// </summary>
    HerGirisKaydiIcinBarkodOlusturulsun
}
