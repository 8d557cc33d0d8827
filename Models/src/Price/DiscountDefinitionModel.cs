using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Price;
/// <summary>
/// İskonto tanımları için kullanılacak modeldir.
/// </summary>
public sealed class DiscountDefinitionModel : IResponseModel
{
    /// <summary>
    /// İskonto tanımında geçen stok kodu bilgisi.
    /// </summary>
    [JsonPropertyName("StokIskontoKodu")]
    public string
        StockDiscountCode
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen cari kodu bilgisi.
    /// </summary>
    [JsonPropertyName("CariIskontoKodu")]
    public string
        CurrentAccountDiscountCode
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen ilk iskontonun tutarı.
    /// </summary>
    [JsonPropertyName("IskontoYuzdesi1")]
    public double
        DiscountRatio1
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen ilk iskonto uygulama yöntemi.
    /// </summary>
    [JsonPropertyName("IskontoUygulama1")]
    public byte
        DiscountApplication1
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen ikinci iskontonun tutarı.
    /// </summary>
    [JsonPropertyName("IskontoYuzdesi2")]
    public double
        DiscountRatio2
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen ikinci iskonto uygulama yöntemi.
    /// </summary>
    [JsonPropertyName("IskontoUygulama2")]
    public byte
        DiscountApplication2
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen üçüncü iskontonun tutarı.
    /// </summary>
    [JsonPropertyName("IskontoYuzdesi3")]
    public double
        DiscountRatio3
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen üçüncü iskonto uygulama yöntemi.
    /// </summary>
    [JsonPropertyName("IskontoUygulama3")]
    public byte
        DiscountApplication3
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen dördüncü iskontonun tutarı.
    /// </summary>
    [JsonPropertyName("IskontoYuzdesi4")]
    public double
        DiscountRatio4
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen dördüncü iskonto uygulama yöntemi.
    /// </summary>
    [JsonPropertyName("IskontoUygulama4")]
    public byte
        DiscountApplication4
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen beşinci iskontonun tutarı.
    /// </summary>
    [JsonPropertyName("IskontoYuzdesi5")]
    public double
        DiscountRatio5
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen beşinci iskonto uygulama yöntemi.
    /// </summary>
    [JsonPropertyName("IskontoUygulama5")]
    public byte
        DiscountApplication5
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen altıncı iskontonun tutarı.
    /// </summary>
    [JsonPropertyName("IskontoYuzdesi6")]
    public double
        DiscountRatio6
    { get; set; }

    /// <summary>
    /// İskonto tanımında geçen altıncı iskonto uygulama yöntemi.
    /// </summary>
    [JsonPropertyName("IskontoUygulama6")]
    public byte
        DiscountApplication6
    { get; set; }

    /// <summary>
    /// İskonto tanımının en son güncellendiği tarih.
    /// </summary>
    [JsonPropertyName("SonGuncellemeTarihi")]
    public DateTime
        LastUpdate
    { get; set; }

    /// <summary>
    /// The six ratio and application pairs, LastUpdate and UniqueId are not nullable except the
    /// strings. An unused discount slot therefore reads as ratio 0 with application 0, and an
    /// absent date reads as DateTime.MinValue.
    /// </summary>
    [JsonPropertyName("UniqueId")]
    public string
        UniqueId
    { get; set; }
}
