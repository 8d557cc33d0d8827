using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Price;
/// <summary>
/// Son giriş maliyetini sorgularken kullanılacak modeldir.
/// </summary>
public sealed class LastEntryCostRequestModel : IRequestModel
{
    /// <summary>
    /// These properties have no JsonPropertyName attributes, so they serialize under their C#
    /// names, unlike the other price models.
    /// </summary>
    public string StockCode
    { get; set; }
    /// <summary>
    /// Date defaults to today at midnight local time, so a query sent without a date asks for the
    /// cost as of today.
    /// </summary>
    public DateTime Date
    { get; set; } = DateTime.Now.Date;
    public bool TaxIncluded
    { get; set; }
    public int DepotNo
    { get; set; }

    /// <summary>
    /// Son maliyet ve son toplam maliyet sorgulanırken filtre seçeneklerinde "Alış Koşullu" veya "Alış Koşulsuz" 1 ve 0'a göre ayarlanır.
    /// </summary>
    public int PurchaseCondition
    { get; set; }

    /// <summary>
    /// Son maliyet ve son toplam maliyet sorgulanırken filtre seçeneklerinde "Faturaya Bağlı" 1 veya 0'a ayarlanır.
    /// </summary>
    public bool InvoiceDependency
    { get; set; }
}
