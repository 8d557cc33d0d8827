/*
 * Request body for updating a current account, using the same keys as CurrentAccountModel,
 * including "OdemePlanNo". Where that model uses nullable ints and bools, this one uses plain
 * SalePriceListOrder, InvoiceAddressNo, ShippingAddressNo and UseEInvoice, so leaving them unset
 * sends 0 or false rather than null under default serializer options.
 */
using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.CurrentAccount
{
    public sealed class CurrentAccountUpdateModel : IRequestModel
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

        [JsonPropertyName("FaturaAdresNo")]
        public int InvoiceAddressNo { get; set; }

        [JsonPropertyName("SevkAdresNo")]
        public int ShippingAddressNo { get; set; }

        [JsonPropertyName("EFaturaKullanimi")]
        public bool UseEInvoice { get; set; }

        /// <summary>
        /// The only nullable number here, so it can be sent as null.
        /// </summary>
        [JsonPropertyName("OdemePlanNo")]
        public int? PaymentPlanNo { get; set; }

        [JsonPropertyName("CariIskontoKodu")]
        public string? CurrentAccountDiscountCode { get; set; }
    }
}
