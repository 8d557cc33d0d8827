namespace Domain.Aldara.Constants
{
    /// <summary>
    /// Document types as numbered in the accounting system; values are likely stored or exchanged
    /// as numbers, so existing values must not be renumbered.
    /// </summary>
    public enum DorlariaDocumentTypes
    {
        /// <summary>
        /// Zero marks no document type and is the default for an unset field of this enum.
        /// </summary>
        None = 0,
        WholesaleSalesDispatch = 1,                         // TOPTAN SATIŞ İRSALİYESİ
        RetailSalesDispatch = 2,                            // PERAKENDE SATIŞ İRSALİYESİ
        OpenPosSalesInvoice = 3,                            // AÇIK POS SATIŞ FATURASI
        ClosedPosSalesInvoice = 4,                          // KAPALI POS SATIŞ FATURASI
        OpenWholesaleSalesInvoice = 5,                      // AÇIK TOPTAN SATIŞ FATURASI
        ClosedWholesaleSalesInvoice = 6,                    // KAPALI TOPTAN SATIŞ FATURASI
        OpenRetailSalesInvoice = 7,                         // AÇIK PERAKENDE SATIŞ FATURASI
        ClosedRetailSalesInvoice = 8,                       // KAPALI PERAKENDE SATIŞ FATURASI
        WholesalePurchaseDispatch = 9,                      // TOPTAN ALIŞ İRSALİYESİ
        RetailPurchaseDispatch = 10,                        // PERAKENDE ALIŞ İRSALİYESİ
        OpenWholesalePurchaseInvoice = 11,                  // AÇIK TOPTAN ALIŞ FATURASI
        ClosedWholesalePurchaseInvoice = 12,                // KAPALI TOPTAN ALIŞ FATURASI
        OpenRetailPurchaseInvoice = 13,                     // AÇIK PERAKENDE ALIŞ FATURASI
        ClosedRetailPurchaseInvoice = 14,                   // KAPALI PERAKENDE ALIŞ FATURASI
        WastegeOutputWarehouseReceipt = 15,                 // FİRE ÇIKIŞ AMBAR FİŞİ
        ConsumptionOutputWarehouseReceipt = 16,             // SARF ÇIKIŞ AMBAR FİŞİ
        InterDepotTransferReceipt = 17,                     // DEPOLAR ARASI SEVK FİŞİ
        InterDepotSalesReceipt = 18,                        // DEPOLAR ARASI SATIŞ FİŞİ
        InterDepotOrderReceipt = 19,                        // DEPOLAR ARASI SİPARİŞ FİŞİ
        /// <summary>
        /// The trailing words in the comment are a second name for the same type.
        /// </summary>
        OrderReceiptForGoodsReceived = 20,                  // NORMAL MAL KABUL VERILEN SIPARİŞ FİŞİ    TOPTAN SİPARİŞ
        OpenWholesaleReturnSalesInvoice = 21,               // AÇIK TOPTAN İADE SATIŞ FATURASI
        ClosedWholesaleReturnSalesInvoice = 22,             // KAPALI TOPTAN İADE SATIŞ FATURASI
        OpenRetailReturnSalesInvoice = 23,                  // AÇIK PERAKENDE İADE SATIŞ FATURASI
        ClosedRetailReturnSalesInvoice = 24,                // KAPALI PERAKENDE İADE SATIŞ FATURASI
        OpenWholesaleReturnPurchaseInvoice = 25,            // AÇIK TOPTAN İADE ALIŞ FATURASI
        ClosedWholesaleReturnPurchaseInvoice = 26,          // KAPALI TOPTAN İADE ALIŞ FATURASI
        OpenRetailReturnPurchaseInvoice = 27,               // AÇIK PERAKENDE İADE ALIŞ FATURASI
        ClosedRetailReturnPurchaseInvoice = 28,             // KAPALI PERAKENDE İADE ALIŞ FATURASI
        WholesaleReturnOutDispatch = 29,                    // TOPTAN İADE DIŞ İRSALİYE
        RetailReturnOutDispatch = 30,                       // PERAKENDE İADE DIŞ İRSALİYESİ
        WholesaleReturnInDispatch = 31,                     // TOPTAN İADE İÇ İRSALİYESİ
        RetailReturnInDispatch = 32,                        // PERAKENDE İADE İÇ İRSALİYESİ
        NormalOrderReceipt = 33,                            // NORMAL SIPARIŞ FİŞİ
        ProductEntryReceipt = 34,                           // ÜRÜN GİRİŞ FİŞİ
        ProductionOutputReceipt = 35,                       // ÜRETİM ÇIKIŞ FİŞİ
        InterDepotShippingReceipt = 36,                     // DEPOLAR ARASI NAKLİYE FİŞİ
        OutsourceOutputReceipt = 37,                        // TAŞERON ÇIKIŞ FİŞİ
        OutsourceEntryReceipt = 38,                         // TAŞERON GİRİŞ FİŞİ
        TurnoverOutputWarehouseReceipt = 39,                // DEVİR ÇIKIŞ AMBAR FİŞİ
        TurnoverEntryWarehouseReceipt = 40,                 // DEVİR GİRİŞ AMBAR FİŞİ
        EtiketBasimEvragi = 41,                             // ETİKET BASIM EVRAĞI
        ProductionOrder = 42,                               // ÜRETİM SİPARİŞ EMRİ
    }
}
