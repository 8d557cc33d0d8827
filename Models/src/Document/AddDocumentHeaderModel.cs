using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Document
{
    /// <summary>
    /// Evrak Başlık ekleme modeli.
    /// </summary>
    public sealed class AddDocumentHeaderModel : IRequestModel
    {
        /// <summary>
        /// Dorlaria tarafının tercih ettiği unique bir değer olmalı
        /// </summary>
        [JsonPropertyName("DorlariaGuid")]
        public Guid DorlariaGuid { get; set; }

        /// <summary>
        /// Evrak Tip Id
        /// </summary>
        [JsonPropertyName("EvrakTipId")]
        public int DocumentTypeId { get; set; }

        /// <summary>
        /// Kullanıcı Adı
        /// </summary>
        [JsonPropertyName("KullaniciAdi")]
        public string UserName { get; set; }

        /// <summary>
        /// Firma No
        /// </summary>
        [JsonPropertyName("FirmaNo")]
        public int CompanyNo { get; set; } = 0;

        /// <summary>
        /// Sube No 
        /// </summary>
        [JsonPropertyName("SubeNo")]
        public int BranchNo { get; set; } = 0;

        /// <summary>
        /// Cari Kodu
        /// </summary>
        [JsonPropertyName("CariKodu")]
        public string CurrentAccountCode { get; set; }


        /// <summary>
        /// Tarih.
        /// </summary>
        [JsonPropertyName("Tarih")]
        public DateTime Date { get; set; }


        /// <summary>
        /// Evrak Sort No
        /// </summary>
        [JsonIgnore]
        public int DocumentSortNo { get; set; }

        /// <summary>
        /// Doküman no. <br />
        /// Nullable
        /// </summary>
        [JsonPropertyName("BelgeNo")]
        public string CustomDocumentNo { get; set; }

        /// <summary>
        /// Doküman tarihi <br />
        /// Nullable
        /// </summary>
        [JsonPropertyName("BelgeTarihi")]
        public DateTime CustomDocumentDate { get; set; }

        /// <summary>
        /// Sıra no
        /// </summary>
        [JsonPropertyName("SiraNo")]
        public int LineNo { get; set; }

        /// <summary>
        /// Tutar
        /// </summary>
        [JsonPropertyName("Tutar")]
        public double Amount { get; set; }

        /// <summary>
        /// Ara toplam
        /// </summary>
        [JsonPropertyName("AraToplam")]
        public double SubTotal { get; set; }

        /// <summary>
        /// Vade
        /// </summary>
        [JsonPropertyName("Vade")]
        public int PaymentDue { get; set; }

        /// <summary>
        /// Giriş depo no
        /// </summary>
        [JsonPropertyName("GirisDepoNo")]
        public int InDepotNo { get; set; } = 0;

        /// <summary>
        /// Çıkış depo no
        /// </summary>
        [JsonPropertyName("CikisDepoNo")]
        public int OutDepotNo { get; set; } = 0;

        /// <summary>
        /// Nakliye Deposu
        /// </summary>
        [JsonPropertyName("NakliyeDepoNo")]
        public int ShippingDepotNo { get; set; } = 0;

        /// <summary>
        /// Sevk tarihi
        /// </summary>
        [JsonPropertyName("SevkTarihi")]
        public DateTime ShippingDate { get; set; }

        /// <summary>
        /// Açıklama
        /// </summary>
        [JsonPropertyName("Aciklama")]
        public string Description { get; set; }

        /// <summary>
        /// Sipariş Evrak No Sira
        /// </summary>
        [JsonPropertyName("SiparisEvrakNoSira")]
        public int OrderDocumentNo { get; set; }

        /// <summary>
        /// Proje Kodu
        /// </summary>
        [JsonPropertyName("ProjeKodu")]
        public string ProjectCode { get; set; }

        /// <summary>
        /// Sorumluluk Merkezi Kodu
        /// </summary>
        [JsonPropertyName("SrmMerkeziKodu")]
        public string ResponsibilityCenterCode { get; set; }

        /// <summary>
        /// Evrak Seri No
        /// </summary>
        [JsonPropertyName("EvrakNoSeri")]
        public string DocumentSerial { get; set; } = string.Empty;

        /// <summary>
        /// Kasa Kodu
        /// </summary>
        [JsonPropertyName("KasaKodu")]
        public string SafeCode { get; set; }

        /// <summary>
        /// Banka Kodu
        /// </summary>
        [JsonPropertyName("BankaKodu")]
        public string BankCode { get; set; }

        /// <summary>
        /// PDA'da oluşan evraklar için ayarlanacak.
        /// </summary>
        [JsonPropertyName("MobileUuid")]
        public long MobileUuid { get; set; }

        /// <summary>
        /// 6 adet iskonto alanı <br/>
        /// İskonto oranları veya tutarları  <br />
        /// Dizi-1: İskonto Oran-1  <br />
        /// Dizi-2: İskonto Oran-2  <br />
        /// Dizi-3: İskonto Oran-3  <br />
        /// Dizi-4: İskonto Oran-4  <br />
        /// Dizi-5: İskonto Oran-5  <br />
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

        /// <summary>
        /// 20 Adet Vergi alanı <br />
        /// Vergi oranları veya tutarları <br />
        /// Dizi-1 : Vergi Oran-1 <br />
        /// Dizi-2 : Vergi Oran-2 <br />
        /// Dizi-3 : Vergi Oran-3 <br />
        /// .. <br />
        /// Dizi-20 : Vergi Oran-20
        /// </summary>
        [JsonPropertyName("Vergiler")]
        public double[] Taxes { get; set; } = new double[20];

        /// <summary>
        /// Sipariş Evrak No Seri
        /// </summary>
        [JsonPropertyName("SiparisEvrakNoSeri")]
        public string OrderDocumentSerial { get; set; } = string.Empty;

        /// <summary>
        /// Detay Satırları
        /// </summary>
        [JsonPropertyName("Detaylar")]
        public List<AddDocumentDetailModel> Details { get; set; } = new List<AddDocumentDetailModel>();
    }
}
