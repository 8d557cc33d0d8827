/*
 * One line of a receipt, nested under the header's Detaylar array; each property maps to the JSON
 * key named in its attribute.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Payment;
public sealed class AddCollectionReceiptDetailModel : IRequestModel
{
    /// <summary>
    /// Type is a byte, so only 0 to 255 fit, and since it has no initializer an unset line sends 0.
    /// </summary>
    [JsonPropertyName("Cinsi")]
    public byte
        Type
    { get; set; }

    [JsonPropertyName("Vade")]
    public DateTime
        DueDate
    { get; set; }

    [JsonPropertyName("BelgeNo")]
    public string
        CustomDocumentNo
    { get; set; }

    [JsonPropertyName("KasaHizmetKodu")]
    public string
        SafeServiceCode
    { get; set; }

    [JsonPropertyName("Meblag")]
    public double
        Amount
    { get; set; }

    [JsonPropertyName("Aciklama")]
    public string
        Description
    { get; set; }

    [JsonPropertyName("SrmMerkezi")]
    public string
        ResponsibilityCenterCode
    { get; set; }

    [JsonPropertyName("ProjeKodu")]
    public string
        ProjectCode
    { get; set; }

    [JsonPropertyName("ReferansNo")]
    public string
        ReferenceNo
    { get; set; }
}
