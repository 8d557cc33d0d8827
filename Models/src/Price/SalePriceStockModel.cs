/*
 * Holds one stock's price view: up to four units each with its own price, depot quantities, last
 * entry cost, tax values, a section code and supplier fields, read from the keys in its
 * attributes.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Price;
public sealed class SalePriceStockModel : IModel
{
    [JsonPropertyName("StokKodu")]
    public string
        StockCode
    { get; set; }

    [JsonPropertyName("StokAdi")]
    public string
        StockName
    { get; set; }

    /// <summary>
    /// Units and prices come in pairs, UnitN with UnitNPrice; a price is null when the JSON omits
    /// it or sends null.
    /// </summary>
    [JsonPropertyName("Birim1")]
    public string
        Unit1
    { get; set; }

    [JsonPropertyName("Birim1Fiyat")]
    public double?
        Unit1Price
    { get; set; }

    [JsonPropertyName("Birim2")]
    public string
        Unit2
    { get; set; }

    [JsonPropertyName("Birim2Fiyat")]
    public double?
        Unit2Price
    { get; set; }

    [JsonPropertyName("Birim3")]
    public string
        Unit3
    { get; set; }

    [JsonPropertyName("Birim3Fiyat")]
    public double?
        Unit3Price
    { get; set; }

    [JsonPropertyName("Birim4")]
    public string
        Unit4
    { get; set; }

    [JsonPropertyName("Birim4Fiyat")]
    public double?
        Unit4Price
    { get; set; }

    /// <summary>
    /// The two quantity fields map to two distinct keys, spelled exactly as in the attributes;
    /// matching is by that spelling, so both must stay as written.
    /// </summary>
    [JsonPropertyName("DepodakiMiktar")]
    public double?
        QuantityInSelfDepot
    { get; set; }

    [JsonPropertyName("DepodalardakiMiktar")]
    public double?
        QuantityInDepots
    { get; set; }

    [JsonPropertyName("SonAlisMaliyeti")]
    public double?
        LastEntryCost
    { get; set; }

    [JsonPropertyName("ToptanVergi")]
    public double?
        WholesaleTax
    { get; set; }

    [JsonPropertyName("PerakendeVergi")]
    public double?
        RetailTax
    { get; set; }

    /// <summary>
    /// TaxIncluded is bool?, so it has three states: true, false, or null when the key is missing
    /// or null.
    /// </summary>
    [JsonPropertyName("VergiDahil")]
    public bool?
        TaxIncluded
    { get; set; }

    [JsonPropertyName("ReyonKodu")]
    public string
        SectionCode
    { get; set; }

    [JsonPropertyName("SatinAlmaSartiFiyati")]
    public double?
        PurchaseConditionPrice
    { get; set; }

    [JsonPropertyName("AnaSaglayiciKodu")]
    public string
        AnaSaglayiciKodu
    { get; set; }

    [JsonPropertyName("AnaSaglayiciIsmi")]
    public string
        AnaSaglayiciIsmi
    { get; set; }
}
