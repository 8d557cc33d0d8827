/*
 * Document type settings: a few text fields, byte codes for header and detail kinds, and a long
 * run of bool flags, each bound to the JSON key in its attribute. Absent keys leave flags false
 * and codes 0, so a truncated payload reads as a type with every option off. Serial is the only
 * string with an initializer.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Document
{
    public sealed class UpdateDocumentTypeModel : IResponseModel
    {
        /// <summary>
        /// Serialized as "TipID"; the C# names below differ from the JSON keys.
        /// </summary>
        [JsonPropertyName("TipID")]
        public int Id { get; set; }

        [JsonPropertyName("Aciklama")]
        public string? Name { get; set; }

        [JsonPropertyName("KisaIsim")]
        public string? ShortName { get; set; }

        /// <summary>
        /// Starts as string.Empty, so it is non-null when "EvrakSeri" is missing, though under
        /// default options an explicit JSON null still overwrites it.
        /// </summary>
        [JsonPropertyName("EvrakSeri")]
        public string Serial { get; set; } = string.Empty;

        /// <summary>
        /// The six byte codes reject JSON numbers outside 0 to 255 with a JsonException during
        /// deserialization.
        /// </summary>
        [JsonPropertyName("TabloTipi")]
        public byte TableType { get; set; }

        [JsonPropertyName("BaslikEvrakTipi")]
        public byte HeaderDocumentType { get; set; }

        [JsonPropertyName("BaslikHareketTipi")]
        public byte HeaderType { get; set; }

        [JsonPropertyName("BaslikCinsi")]
        public byte HeaderKind { get; set; }

        [JsonPropertyName("AcikKapali")]
        public bool OpenClose { get; set; }

        [JsonPropertyName("TicaretTuru")]
        public string? TradeType { get; set; }

        [JsonPropertyName("NormalIade")]
        public bool IsReturn { get; set; }

        [JsonPropertyName("DetayEvrakTipi")]
        public byte DetailDocumentType { get; set; }

        [JsonPropertyName("DetayHareketTipi")]
        public byte DetailType { get; set; }

        [JsonPropertyName("DetayCinsi")]
        public byte DetailKind { get; set; }

        [JsonPropertyName("CariSecimAktif")]
        public bool IsCurrentAccountActive { get; set; }

        [JsonPropertyName("CariSecimZorunlu")]
        public bool IsCurrentAccountRequired { get; set; }

        [JsonPropertyName("BirimFiyatAktif")]
        public bool UnitPriceActive { get; set; }

        [JsonPropertyName("MiktarAktif")]
        public bool QuantityActive { get; set; }

        [JsonPropertyName("SatirTutariAktif")]
        public bool DetailAmountActive { get; set; }

        [JsonPropertyName("SatirIskontosuAktif")]
        public bool DetailDiscountActive { get; set; }

        /// <summary>
        /// The key string must match the payload exactly, since System.Text.Json compares names
        /// case-sensitively by default; renaming the C# property leaves the wire format unchanged,
        /// while editing the key changes it.
        /// </summary>
        [JsonPropertyName("BelgeIskontouAktif")]
        public bool TotalDiscountActive { get; set; }

        [JsonPropertyName("VergiAktif")]
        public bool TaxActive { get; set; }

        [JsonPropertyName("YekunAktif")]
        public bool AmountActive { get; set; }

        [JsonPropertyName("OdemePlaniAktif")]
        public bool PaymentPlanActive { get; set; }

        [JsonPropertyName("GirisDeposuAktif")]
        public bool InputDepotActive { get; set; }

        [JsonPropertyName("CikisDeposuAktif")]
        public bool OutputDepotActive { get; set; }

        [JsonPropertyName("GiderHesabiAktif")]
        public bool ExpenseAccountActive { get; set; }

        [JsonPropertyName("BirimFiyatVergili")]
        public bool UnitPriceIncludeTax { get; set; }

        [JsonPropertyName("SevkTarihiAktif")]
        public bool ShippingDateActive { get; set; }

        [JsonPropertyName("IsEmriAktif")]
        public bool IsWorkOrderActive { get; set; }
    }
}
