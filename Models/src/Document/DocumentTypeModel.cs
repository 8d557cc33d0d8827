using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Document
{
    /// <summary>
    /// Evrak Tipi modeli
    /// </summary>
    public sealed class DocumentTypeModel : IResponseModel
    {
        /// <summary>
        /// tip id
        /// </summary>
        [JsonPropertyName("TipID")]
        public int Id { get; set; }

        /// <summary>
        /// Adı
        /// </summary>
        [JsonPropertyName("Aciklama")]
        public string Name { get; set; }

        /// <summary>
        /// Kısa isim
        /// </summary>
        [JsonPropertyName("KisaIsim")]
        public string ShortName { get; set; }

        /// <summary>
        /// Tablo tipi
        /// 0: Alış ve satış  belgeleri
        /// 1, 2: Sipariş ve teklif evrakları
        /// Nullable
        /// </summary>
        [JsonPropertyName("TabloTipi")]
        public byte TableType { get; set; }

        /// <summary>
        /// Başlık evrak Tipi
        /// </summary>
        [JsonPropertyName("BaslikEvrakTipi")]
        public byte HeaderDocumentType { get; set; }

        /// <summary>
        /// Başlık hareket tipi
        /// </summary>
        [JsonPropertyName("BaslikHareketTipi")]
        public byte HeaderType { get; set; }

        /// <summary>
        /// Başlık Cinsi
        /// </summary>
        [JsonPropertyName("BaslikCinsi")]
        public byte HeaderKind { get; set; }

        /// <summary>
        /// Açık evrak mi
        /// </summary>
        [JsonPropertyName("AcikKapali")]
        public byte OpenClose { get; set; }

        /// <summary>
        /// Ticaret Tuğu
        /// </summary>
        [JsonPropertyName("TicaretTuru")]
        public string TradeType { get; set; }

        /// <summary>
        /// Iade mi
        /// </summary>
        [JsonPropertyName("NormalIade")]
        public bool IsReturn { get; set; }

        /// <summary>
        /// Detay Evrak tipi
        /// </summary>
        [JsonPropertyName("DetayEvrakTipi")]
        public byte DetailDocumentType { get; set; }

        /// <summary>
        /// Detay hareket tipi
        /// </summary>
        [JsonPropertyName("DetayHareketTipi")]
        public byte DetailType { get; set; }

        /// <summary>
        /// Detay Cinsi
        /// </summary>
        [JsonPropertyName("DetayCinsi")]
        public byte DetailKind { get; set; }

        /// <summary>
        /// Cari seçim aktif mi
        /// </summary>
        [JsonPropertyName("CariSecimAktif")]
        public bool IsCurrentAccountActive { get; set; }

        /// <summary>
        /// Cari seçim zorunlu mu
        /// </summary>
        [JsonPropertyName("CariSecimZorunlu")]
        public bool IsCurrentAccountRequired { get; set; }

        /// <summary>
        /// Birim fiyat aktif mi
        /// </summary>
        [JsonPropertyName("BirimFiyatAktif")]
        public bool UnitPriceActive { get; set; }

        /// <summary>
        /// Miktar aktif mi
        /// </summary>
        [JsonPropertyName("MiktarAktif")]
        public bool QuantityActive { get; set; }

        /// <summary>
        /// Satır tutarı aktif mi
        /// </summary>
        [JsonPropertyName("SatirTutariAktif")]
        public bool DetailAmountActive { get; set; }

        /// <summary>
        /// Satır iskontosu aktif mi
        /// </summary>
        [JsonPropertyName("SatirIskontosuAktif")]
        public bool DetailDiscountActive { get; set; }

        /// <summary>
        /// Belge iskontosu aktif mi
        /// </summary>
        [JsonPropertyName("BelgeIskontouAktif")]
        public bool TotalDiscountActive { get; set; }

        /// <summary>
        /// Vergi aktif mi
        /// </summary>
        [JsonPropertyName("VergiAktif")]
        public bool TaxActive { get; set; }

        /// <summary>
        /// Yekûn aktif mi
        /// </summary>
        [JsonPropertyName("YekunAktif")]
        public bool AmountActive { get; set; }

        /// <summary>
        /// Ödeme planı aktif mi
        /// </summary>
        [JsonPropertyName("OdemePlaniAktif")]
        public bool PaymentPlanActive { get; set; }

        /// <summary>
        /// Giris deposu aktif mi
        /// </summary>
        [JsonPropertyName("GirisDeposuAktif")]
        public bool InputDepotActive { get; set; }

        /// <summary>
        /// Cikis deposu aktif mi
        /// </summary>
        [JsonPropertyName("CikisDeposuAktif")]
        public bool OutputDepotActive { get; set; }

        /// <summary>
        /// Gider Hesabı aktif mi
        /// </summary>
        [JsonPropertyName("GiderHesabiAktif")]
        public bool ExpenseAccountActive { get; set; }

        /// <summary>
        /// Birim fiyat vergili mi
        /// </summary>
        [JsonPropertyName("BirimFiyatVergili")]
        public bool UnitPriceIncludeTax { get; set; }

        /// <summary>
        /// Sevk tarihi aktif mi
        /// </summary>
        [JsonPropertyName("SevkTarihiAktif")]
        public bool ShippingDateActive { get; set; }

        /// <summary>
        /// İş Emri aktif mi
        /// </summary>
        [JsonPropertyName("IsEmriAktif")]
        public bool IsWorkOrderActive { get; set; }

        /// <summary>
        /// Son güncelleme tarihi
        /// </summary>
        [JsonPropertyName("SonGuncellemeTarihi")]
        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// Unique Identifier
        /// </summary>
        [JsonPropertyName("UniqueId")]
        public string UniqueId { get; set; }

        /// <summary>
        /// Evrak Seri
        /// </summary>
        [JsonPropertyName("EvrakSeri")]
        public string Serial { get; set; } = string.Empty;
    }
}
