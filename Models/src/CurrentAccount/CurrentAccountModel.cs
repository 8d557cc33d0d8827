/*
 * Current account record in which most strings start as string.Empty and most numbers and flags
 * are nullable, so a partial JSON object deserializes into empty text and nulls rather than nulls
 * and zeros. Absent keys leave these initial values in place.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.CurrentAccount
{
    public sealed class CurrentAccountModel : IResponseModel
    {
        [JsonPropertyName("CariKodu")]
        public string Code { get; set; } = string.Empty;

        [JsonPropertyName("Unvan1")]
        public string Title1 { get; set; } = string.Empty;

        [JsonPropertyName("Unvan2")]
        public string Title2 { get; set; } = string.Empty;

        [JsonPropertyName("VergiDairesi")]
        public string TaxOffice { get; set; } = string.Empty;

        [JsonPropertyName("KimlikNo")]
        public string TaxNumber { get; set; } = string.Empty;

        [JsonPropertyName("SatisFiyatListeSiraNo")]
        public int? SalePriceListOrder { get; set; }

        [JsonPropertyName("EMail")]
        public string Email { get; set; } = string.Empty;

        [JsonPropertyName("CepTelefonu")]
        public string MobilePhone { get; set; } = string.Empty;

        /// <summary>
        /// Starts as false, but as a bool? an explicit JSON null still sets it to null, so readers
        /// must handle three states; UseEInvoice behaves the same way.
        /// </summary>
        [JsonPropertyName("Gonderildi")]
        public bool? IsSent { get; set; } = false;

        [JsonPropertyName("SonGuncellemeTarihi")]
        public DateTime? LastUpdate { get; set; }

        [JsonPropertyName("TemsilciKodu")]
        public string RepresentativeCode { get; set; } = string.Empty;

        [JsonPropertyName("FaturaAdresNo")]
        public int? InvoiceAddressNo { get; set; }

        [JsonPropertyName("SevkAdresNo")]
        public int? ShippingAddressNo { get; set; }

        [JsonPropertyName("EFaturaKullanimi")]
        public bool? UseEInvoice { get; set; } = false;

        [JsonPropertyName("CariHesapBakiyesi")]
        public double? CurrentAccountBalance { get; set; }

        [JsonPropertyName("IskontoYuzdesi")]
        public double? DiscountPercentage { get; set; }

        [JsonPropertyName("OdemePlanNo")]
        public int? PaymentPlanNo { get; set; }

        /// <summary>
        /// Declared nullable yet initialized to string.Empty, so it holds null only if null is
        /// deserialized or assigned.
        /// </summary>
        [JsonPropertyName("CariIskontoKodu")]
        public string? CurrentAccountDiscountCode { get; set; } = string.Empty;

        /// <summary>
        /// Non-nullable here, while the other models that carry UniqueId declare it as string?.
        /// </summary>
        [JsonPropertyName("UniqueId")]
        public string UniqueId { get; set; } = string.Empty;


    }
}
