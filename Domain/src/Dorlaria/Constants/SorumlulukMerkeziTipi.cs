namespace Domain.Dorlaria.Constants;

/// <summary>
/// Values 0 to 7 by position, GenelAmacMasrafMerkezi being 0 and OdenmeyenDegerliKagitlarMerkezi 7.
/// Because stored numbers follow member order, add new kinds only at the end.
/// </summary>
public enum SorumlulukMerkeziTipi : byte
{
    /// <summary>
    /// Genel Amaçlı Masraf Merkezi
    /// </summary>
    GenelAmacMasrafMerkezi,

    /// <summary>
    /// Genel Amaçlı Kar Merkezi
    /// </summary>
    GenelAmacKarMerkezi,

    /// <summary>
    /// Doğrudan Üretim Yeri/Masraf Merkezi
    /// </summary>
    DogrudanUretimYeriMasrafMerkezi,

    /// <summary>
    /// Dolaylı Üretim Yeri/Masraf Merkezi
    /// </summary>
    DolayliUretimYeriMasrafMerkezi,

    /// <summary>
    /// Satış Kar Merkezi
    /// </summary>
    SatisKarMerkezi,

    /// <summary>
    /// Kampanya Satış Kar Merkezi
    /// </summary>
    KampanyaSatisKarMerkezi,

    /// <summary>
    /// Yatırım Merkezi
    /// </summary>
    YatirimMerkezi,

    /// <summary>
    /// Ödenmeyen Değerli Kağıtlar Merkezi
    /// </summary>
    OdenmeyenDegerliKagitlarMerkezi
};
