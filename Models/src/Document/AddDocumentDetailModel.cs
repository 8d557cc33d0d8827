using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Document
{
    /// <summary>
    /// Evrak detay satır ekleme modeli.
    /// </summary>
    public sealed class AddDocumentDetailModel : IRequestModel
    {
        /// <summary>
        /// Dorlaria tarafının tercih ettiği unique bir değer olmalı
        /// </summary>
        [JsonPropertyName("DorlariaGuid")]
        public Guid DorlariaGuid { get; set; }

        /// <summary>
        /// Satır sıra no
        /// </summary>
        [JsonPropertyName("SiraNo")]
        public int LineNo { get; set; }

        /// <summary>
        /// Stok Kodu
        /// </summary>
        [JsonPropertyName("StokKodu")]
        public string StockCode { get; set; }

        /// <summary>
        /// Barkod
        /// </summary>
        [JsonPropertyName("Barkod")]
        public string Barcode { get; set; }

        /// <summary>
        /// Miktar
        /// </summary>
        [JsonPropertyName("Miktar")]
        public double Quantity { get; set; }

        /// <summary>
        /// Miktar 2
        /// </summary>
        [JsonPropertyName("Miktar2")]
        public double Quantity2 { get; set; }

        /// <summary>
        /// Stok birimi 1, 2, 3
        /// </summary>
        [JsonPropertyName("BirimPntr")]
        public byte UnitPntr { get; set; }

        /// <summary>
        /// Birim fiyat
        /// </summary>
        [JsonPropertyName("BirimFiyat")]
        public double UnitPrice { get; set; }

        /// <summary>
        /// Satır tutarı
        /// </summary>
        [JsonPropertyName("Tutar")]
        public double Amount { get; set; }

        /// <summary>
        /// Vergi pntr
        /// </summary>
        [JsonPropertyName("VergiPntr")]
        public byte TaxPntr { get; set; }

        /// <summary>
        /// Vergi
        /// </summary>
        [JsonPropertyName("Vergi")]
        public double Tax { get; set; }

        /// <summary>
        /// Fiyat tablo no
        /// </summary>
        [JsonPropertyName("FiyatListeNo")]
        public int PriceListNo { get; set; }

        /// <summary>
        /// Sorumluluk merkezi kodu
        /// </summary>
        [JsonPropertyName("SrmMerkeziKodu")]
        public string ResponsibilityCenterCode { get; set; }

        /// <summary>
        /// Proje kodu
        /// </summary>
        [JsonPropertyName("ProjeKodu")]
        public string ProjectCode { get; set; }

        /// <summary>
        /// İş emri kodu
        /// </summary>
        [JsonPropertyName("IsEmriKodu")]
        public string WorkOrderCode { get; set; }

        /// <summary>
        /// Parti kodu
        /// </summary>
        [JsonPropertyName("PartiKodu")]
        public string BatchCode { get; set; }

        /// <summary>
        /// Lot no
        /// </summary>
        [JsonPropertyName("LotNo")]
        public int LotNo { get; set; }

        /// <summary>
        /// Açıklama
        /// </summary>
        [JsonPropertyName("Aciklama")]
        public string Description { get; set; }

        /// <summary>
        /// Dorlaria Due To Order ise bu satırda sipariş guid olmalı ki ilerde mobil tarafında sipariş kalan miktarlar net elde edilebilsin.
        /// </summary>
        [JsonPropertyName("SiparisGuid")]
        public Guid OrderGuid { get; set; }

        /// <summary>
        /// 6 adet iskonto alanı <br/>
        /// İskonto oranları veya tutarları <br />
        /// Dizi-1: İskonto Oran-1 <br />
        /// Dizi-2: İskonto Oran-2 <br />
        /// Dizi-3: İskonto Oran-3 <br />
        /// Dizi-4: İskonto Oran-4 <br />
        /// Dizi-5: İskonto Oran-5 <br />
        /// Dizi-6: İskonto Oran-6
        /// </summary>
        [JsonPropertyName("Iskontolar")]
        public double[] Discounts { get; set; } = new double[6];

        /// <summary>
        /// 4 Adet masraf alanı <br />
        /// Masraf oranları veya tutarları <br />
        /// Dizi-1: Masraf Oran-1 <br />
        /// Dizi-2: Masraf Oran-2 <br />
        /// Dizi-3: Masraf Oran-3 <br />
        /// Dizi-4: Masraf Oran-4
        /// </summary>
        [JsonPropertyName("Masraflar")]
        public double[] Expenses { get; set; } = new double[4];
    }
}
