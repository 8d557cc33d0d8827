/*
 * Stock card response, extended by StockWithDetailModel, which inherits every field and adds
 * classification codes such as group, brand, model, color, size and season under their own keys.
 * Base properties carry initializers, so a key missing from the JSON leaves an empty string, zero,
 * false or the construction time rather than null.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Stock;
public class StockModel : IResponseModel
{
    [JsonPropertyName("StokKodu")]
    public string
        Code
    { get; set; } = string.Empty;

    [JsonPropertyName("StokIsmi")]
    public string
        Name
    { get; set; } = string.Empty;

    [JsonPropertyName("KisaIsmi")]
    public string
        ShortName
    { get; set; } = string.Empty;

    [JsonPropertyName("YabanciIsmi")]
    public string
        ForeignName
    { get; set; } = string.Empty;

    [JsonPropertyName("Birim1")]
    public string
        Unit1
    { get; set; } = string.Empty;

    /// <summary>
    /// Unit1Factor reads Birim1Katsayisi while the other factors read BirimNKatsayi; keys are
    /// matched exactly as written.
    /// </summary>
    [JsonPropertyName("Birim1Katsayisi")]
    public double?
        Unit1Factor
    { get; set; } = 0;

    [JsonPropertyName("Birim2")]
    public string
        Unit2
    { get; set; } = string.Empty;

    [JsonPropertyName("Birim2Katsayi")]
    public double?
        Unit2Factor
    { get; set; } = 0;

    [JsonPropertyName("Birim3")]
    public string
        Unit3
    { get; set; } = string.Empty;

    /// <summary>
    /// Unit3Factor has no initializer, so it stays null when its key is absent, whereas the other
    /// factors stay 0.
    /// </summary>
    [JsonPropertyName("Birim3Katsayi")]
    public double?
        Unit3Factor
    { get; set; }

    [JsonPropertyName("Birim4")]
    public string
        Unit4
    { get; set; } = string.Empty;

    [JsonPropertyName("Birim4Katsayi")]
    public double?
        Unit4Factor
    { get; set; } = 0;

    /// <summary>
    /// RetailTax and WholesaleTax are byte?, so a JSON number outside 0 to 255 or with a fraction
    /// fails deserialization.
    /// </summary>
    [JsonPropertyName("PerakendeVergi")]
    public byte?
        RetailTax
    { get; set; } = 0;

    [JsonPropertyName("ToptanVergi")]
    public byte?
        WholesaleTax
    { get; set; } = 0;

    /// <summary>
    /// StopSale and StopAcceptance are bool? starting false, so null appears only when the JSON
    /// sends null explicitly.
    /// </summary>
    [JsonPropertyName("SatisDursun")]
    public bool?
        StopSale
    { get; set; } = false;

    [JsonPropertyName("MalKabulDursun")]
    public bool?
        StopAcceptance
    { get; set; } = false;

    /// <summary>
    /// DateTime.Now is evaluated per instance at construction, so an absent key leaves the local
    /// time of the process that built the object.
    /// </summary>
    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime?
        LastUpdate
    { get; set; } = DateTime.Now;

    [JsonPropertyName("MinStokSeviyesi")]
    public double?
        MinStockLevel
    { get; set; } = 0;

    [JsonPropertyName("MaxStokSeviyesi")]
    public double?
        MaxStockLevel
    { get; set; } = 0;

    [JsonPropertyName("SaticiCariKodu")]
    public string
        SellerCurrentCode
    { get; set; } = string.Empty;

    [JsonPropertyName("DepodakiMiktar")]
    public double?
        QuantityInDepot
    { get; set; } = 0;

    [JsonPropertyName("DetayTakip")]
    public byte?
        DetailTracking
    { get; set; } = 0;

    [JsonPropertyName("IsYerliMali")]
    public bool?
        IsDomesticProduct
    { get; set; } = false;

    [JsonPropertyName("Mensei")]
    public string
        Origin
    { get; set; } = string.Empty;

    /// <summary>
    /// CreateDate is not nullable: an absent key keeps the construction time, but a JSON null
    /// throws.
    /// </summary>
    [JsonPropertyName("EklemeTarihi")]
    public DateTime
        CreateDate
    { get; set; } = DateTime.Now;

    /// <summary>
    /// IsActive starts false, so a response lacking AktifPasif reads as inactive rather than
    /// unknown.
    /// </summary>
    [JsonPropertyName("AktifPasif")]
    public bool?
        IsActive
    { get; set; } = false;

    [JsonPropertyName("Tetiklenecek")]
    public bool?
        WillBeTriggered
    { get; set; } = false;

    /// <summary>
    /// UniqueId starts empty rather than null, so string checks on it need no null guard when the
    /// key is missing.
    /// </summary>
    [JsonPropertyName("UniqueId")]
    public string
        UniqueId
    { get; set; } = string.Empty;
}

/// <summary>
/// Stok kartında detaylı filtreleme yaparken kullanılacak olan modeldir.
/// </summary>
public sealed class StockWithDetailModel : StockModel
{
    #region Add on

    /// <summary>
    /// The added fields have no initializers, so unlike the base fields they are null when their
    /// keys are absent.
    /// </summary>
    [JsonPropertyName("KategoriKodu")]
    public string
        CategoryCode
    { get; set; }

    [JsonPropertyName("UrunSorumlusuKodu")]
    public string
        ProductResponsibleCode
    { get; set; }

    /// <summary>
    /// Alt grup kodu.
    /// </summary>
    [JsonPropertyName("AltGrupKodu")]
    public string
        SubGroupCode
    { get; set; }

    [JsonPropertyName("AnaGrupKodu")]
    public string
        MainGroupCode
    { get; set; }

    [JsonPropertyName("UreticiKodu")]
    public string
        ManufacturerCode
    { get; set; }

    [JsonPropertyName("SektorKodu")]
    public string
        SectorCode
    { get; set; }

    /// <summary>
    /// SectionCode uses the same ReyonKodu key as SalePriceStockModel.SectionCode.
    /// </summary>
    [JsonPropertyName("ReyonKodu")]
    public string
        SectionCode
    { get; set; }

    [JsonPropertyName("MuhasebeGrupKodu")]
    public string
        AccountingGroupCode
    { get; set; }

    [JsonPropertyName("AmbalajKodu")]
    public string
        PackagingCode
    { get; set; }

    [JsonPropertyName("MarkaKodu")]
    public string
        BrandCode
    { get; set; }

    [JsonPropertyName("ModelKodu")]
    public string
        ModelCode
    { get; set; }

    [JsonPropertyName("RenkKodu")]
    public string
        ColorCode
    { get; set; }

    [JsonPropertyName("BedenKodu")]
    public string
        SizeCode
    { get; set; }

    [JsonPropertyName("SezonKodu")]
    public string
        SeasonCode
    { get; set; }

    [JsonPropertyName("HammaddeKodu")]
    public string
        RawMaterialCode
    { get; set; }

    [JsonPropertyName("PrimKodu")]
    public string
        PremiumCode
    { get; set; }

    [JsonPropertyName("KaliteKontrolKodu")]
    public string
        QualityControlCode
    { get; set; }

    [JsonPropertyName("PaketKodu")]
    public string
        PackageCode
    { get; set; }

    [JsonPropertyName("PozisyonBayrakKodu")]
    public string
        PositionFlagCode
    { get; set; }

    #endregion Add on
}
