/*
 * Fields for adding a current account, bound to the JSON keys in the attributes. Most numbers and
 * flags are plain int and bool, so under default serializer options they are always written, as 0
 * or false when unset; only PaymentPlanNo is nullable and can be written as null.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.CurrentAccount
{
    public sealed class CurrentAccountAddModel : IResponseModel
    {
        [JsonPropertyName("CariKodu")]
        public string? Code { get; set; }

        [JsonPropertyName("Unvan1")]
        public string? Title1 { get; set; }

        [JsonPropertyName("Unvan2")]
        public string? Title2 { get; set; }

        [JsonPropertyName("VergiDairesi")]
        public string? TaxOffice { get; set; }

        [JsonPropertyName("KimlikNo")]
        public string? TaxNumber { get; set; }

        [JsonPropertyName("SatisFiyatListeSiraNo")]
        public int SalePriceListOrder { get; set; }

        [JsonPropertyName("EMail")]
        public string? Email { get; set; }

        [JsonPropertyName("CepTelefonu")]
        public string? MobilePhone { get; set; }

        [JsonPropertyName("TemsilciKodu")]
        public string? RepresentativeCode { get; set; }

        /// <summary>
        /// Both address numbers are 0 when not set, and nothing here ties them to an existing
        /// address record.
        /// </summary>
        [JsonPropertyName("FaturaAdresNo")]
        public int InvoiceAddressNo { get; set; }

        [JsonPropertyName("SevkAdresNo")]
        public int ShippingAddressNo { get; set; }

        [JsonPropertyName("EFaturaKullanimi")]
        public bool UseEInvoice { get; set; }

        /// <summary>
        /// Key is "OdemePlan" here but "OdemePlanNo" in CurrentAccountModel and
        /// CurrentAccountUpdateModel.
        /// </summary>
        [JsonPropertyName("OdemePlan")]
        public int? PaymentPlanNo { get; set; }

        [JsonPropertyName("CariIskontoKodu")]
        public string? CurrentAccountDiscountCode { get; set; }


    }
}
