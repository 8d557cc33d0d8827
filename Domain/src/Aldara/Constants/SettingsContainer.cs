/*
 * Defines the numbering for settings. SettingGroupId sorts settings into labelled groups,
 * SettingType gives the kind of value a setting holds, and SettingId fixes each setting's number.
 * The underlying types are byte, byte and short, so new values must fit 0–255 for the first two
 * and up to 32767 for SettingId. SettingId mixes a newer numbered block with an older one further
 * down, and the two share one number space without collisions.
 */
using System.ComponentModel.DataAnnotations;

namespace Domain.Aldara.Constants;

/// <summary>
/// Group numbers 0–6 are explicit. The Display attribute on each group carries the Turkish name
/// that DataAnnotations-aware code reads as its label.
/// </summary>
public enum SettingGroupId : byte
{
    [Display(Name = "Sistem")]
    System = 0,
    [Display(Name = "Bağlantı")]
    Connection = 1,
    [Display(Name = "Genel")]
    General = 2,
    [Display(Name = "Yazıcı")]
    Printer = 3,
    [Display(Name = "Güvenlik")]
    Security = 4,
    [Display(Name = "Evrak")]
    Document = 5,
    [Display(Name = "Fiyat")]
    Price = 6
}

/// <summary>
/// Values are implicit and run from Text = 0 to FolderPath = 8 in declaration order, so inserting
/// or reordering a member renumbers every member after it.
/// </summary>
public enum SettingType : byte
{
    Text,
    Integer,
    NumericDecimal,
    Boolean,
    Password,
    List,
    PrinterPath,
    FilePath,
    FolderPath
}

/// <summary>
/// Between 1 and 134, the unassigned numbers are 7, 17, 22, 26, 27, 42, 88 and 119. No member has
/// 0, so default(SettingId) names no setting. C# accepts two members with the same number without
/// error, so a new number must be checked against both blocks.
/// </summary>
public enum SettingId : short
{
    // 1 2 3 4 5
    DataReceiveTime = 1,
    /// <summary>
    /// These members are implicit: counting on from DataReceiveTime = 1, they take 2 to 5.
    /// Inserting a member among them would renumber the rest.
    /// </summary>
    DataSendingTime,
    DepotNo,
    GetStockCardsByPiece,
    PrintLabelWhenBarcodeRead,

    // 5 6 7 8 9
    BulkLabelPrintingAddWhenRead = 6,

    // 48 49 50 51 52
    FieldSalesDocumentType = 48,
    FieldReturnPurchaseDocumentType = 51,

    // 86 87 88 89 90
    LastCustomerCode = 86,

    // 96 97 98 99 100
    ShelfConsumptionType = 96,
    /// <summary>
    /// The closing block comment refers to settings by the numbers 48, 51, 86, 96, 97 and 98, so
    /// renumbering any of them breaks that correspondence.
    /// </summary>
    LastProjectCode = 97,
    LastEntryPriceNetGrossFromWebConfig = 98,
    
    // 101 ORDER_INVOICING_PURCHASE_DOCUMENT_TYPE
    OrderInvoicingPurchaseDocumentType = 101,
    // 102 ORDER_INVOICING_SALES_DOCUMENT_TYPE
    OrderInvoicingSalesDocumentType = 102,

    // 110 111 112 113 114
    DefaultLabelParametersSet = 110,

    // 122 123 124 125 126
    DataReceiveWait = 122,

    /// <summary>
    /// 7999 is the only value above 255, and it still fits within short's range.
    /// </summary>
    DocumentLineDiscountChangeable = 7999,


    // ESKI AYAR NO'LARI
    CustomerCostCenterCode = 255,
    /// <summary>
    /// From here on, every member has an explicit number from the older scheme. These numbers
    /// interleave with the newer ones above; for example, 49 and 50 fall between 48 and 51. The
    /// enum is therefore not in value order.
    /// </summary>
    StockCostCenterCode = 8,
    SalesmanCode = 9,
    CashCode = 10,
    ShowKeyboard = 11,
    DaysToShowSalesQuantityInOrderScreen = 12,
    PriceViewCostViewPermission = 13,
    PrinterType = 14,
    PrinterPath = 15,
    PrinterBaudRate = 16,
    AdminPassword = 18,
    DataSyncPassword = 19,
    DocumentSerialChangeable = 20,
    UnitPriceChangeable = 21,
    DocumentGeneralDiscountChangeable = 23,
    DocumentSequenceNumberGetFromMicro = 24,
    ShowSourceWarehouseInInterWarehouseTransfer = 25,
    ChangeBarcode = 28,
    ChangeDocumentNo = 29,
    SearchWithCustomerCodeDisabled = 30,
    OrderMatching = 31,
    MaximumLineCount = 32,
    QuantityControl = 33,
    AutoDocumentCleaning = 34,
    BarcodeReaderProgramPath = 35,
    AdvantagePriceListNo = 36,
    DocumentDateChangeable = 37,
    DocumentNoChangeable = 38,
    Document2DateChangeable = 39,
    WriteDateIfDescriptionIsEmpty = 40,
    ChangeTaxRate = 41,
    ShowOnlyCustomersRelatedToSalesman = 43,
    ShowOnlyStocksBelongingToSelectedSellerCustomer = 44,
    RouteManagement = 45,
    OfflineStockQuantity = 46,
    OfflineCustomerAccountBalance = 47,
    FormFeed = 49,
    ChangeCostCenter = 50,
    SalesAccordingToSalesCondition = 52,
    CustomerDiscountDefinition = 53,
    StockDiscountDefinition = 54,
    StockSearchDisabled = 55,
    PurchaseDocumentPermission = 56,
    SalesDocumentPermission = 57,
    ReturnEntryDocumentPermission = 58,
    ReturnExitDocumentPermission = 59,
    WarehouseReceiptsPermission = 60,
    DispatchDocumentsPermission = 61,
    OrderReceiptsPermission = 62,
    CountEntryPermission = 63,
    ProductionDocumentsPermission = 64,
    CollectionReceiptPermission = 65,
    DocumentAddPermission = 66,
    DocumentUpdatePermission = 67,
    DocumentDeletePermission = 68,
    DocumentPrintPermission = 69,
    CustomerAccountIntroductionCardPermission = 70,
    CustomerAccountAddPermission = 71,
    CustomerAccountUpdatePermission = 72,
    CustomerAccountBalanceMonitoringPermission = 73,
    PriceViewPermission = 74,
    PriceViewQuantityViewPermission = 75,
    LabelPrintingPermission = 76,
    DynamicMobilePassword = 77,
    VisitBarcodeActive = 78,
    CollectionReceiptPrintingPermission = 79,
    FieldClosingDisabled = 80,
    StockSearchType = 81,
    ShowDiscountedAmount = 82,
    ShowAvailableQuantity = 83,
    EInvoiceCustomerCanOnlyUseInvoice = 84,
    DefaultCountDate1DayBefore = 85,
    LastEntryPriceNetGross = 87,
    InterWarehouseOrderMatching = 89,
    QuantityInStock = 90,
    StockCodeNameSearchPassword = 91,
    DefaultExpenseCode = 92,
    ShowOrderQuantity = 93,
    ShowOppositeQuantity = 94,
    SubcontractDocumentsPermission = 95,
    LineMergeMode = 99,
    DetectionOperationsPermission = 100,
    BatchLotPermission = 103,
    BatchLotAddPermission = 104,
    BatchLotUpdatePermission = 105,
    DeleteFromMicroPermission = 106,
    DeleteDocumentFromMicroPassword = 107,
    StockBarcodeManuallyEnterable = 108,
    ShelfBarcodeManuallyEnterable = 109,
    SettingsReceivedFromServer = 111,
    UndefinedStockCode = 112,
    CheckOtherDepotForGivenOrder = 113,
    GoodsReceiptExcessReturn = 114,
    InterWarehouseOrderBalanceControl = 115,
    LastEntryPriceFromServer = 116,
    ShowShortcutsAtStartup = 117,
    ShortcutToMainMenuPassword = 118,
    //119 is empty
    UnregisteredBarcodeRecordSetting = 120,
    AddWhenUnitPriceIs0 = 121,
    DecimalPlacesInQuantity = 123,
    StockFilterField = 124,
    StockFilterCode = 125,
    OrderMatchingQuantityControl = 126,
    ShowQuantityButtonInWarehouses = 127,
    ShowPreviousProductButton = 128,
    AutomaticDiscountChangeable = 129,
    OnlineWorkingMethod = 130,
    BatchLotQuickRegistration = 131,
    AutomaticBatchLotCreation = 132,
    ShowDiscountMatrixInPriceView = 133, //'Fiyat Listesi' ekranında 'Indirim Matrisi' göster. 
    /// <summary>
    /// 134 is the highest number below CustomerCostCenterCode (255). The block comment that follows
    /// is free text and declares no members.
    /// </summary>
    AutomaticDataEditing = 134,

    /**************  Ölçü Birimi İlişkilendirme *******************
	Sıra Numaralı Tipler ; 
	1-) Y.Sipariş Faturalaması Alış Belge Tipi	255-) Önerilmez
	2-) Y.Sipariş Faturalaması Satış Belge Tipi	255-) Önerilmez	 
	3-) Gidiş Pazar Seçimi	             		255-) Kullanılmıyor!
	4-) Raf Sarf Çıkış Türü						96-) Normal (Normal) Ambar Çıkışı
	5-) Saha Satış Belge Tipi					48-) Normal (Normal) Satış Faturası
	6-) Saha İade Alış Belge Tipi				51-) Normal (Normal) Alış İadesi
	7-) Son Müşteri Cari Kodunu Tut (Evet/Hayır)86-) Evet
	8-) Son Proje Kodunu Tut (Evet/Hayır)		97-) Evet
	9-) E Eırsaliye-E Fatura	Saha Satış Web  98-) E-İrsaliye

	1000-) Mobil'de Ölçü Birimi İlişkilendirme KULLANILMIYOR

	Ölçü Birimi İlişkilendirme Ayarları Örnek :
		1-) NORMAL//YES	
		2-) NORMAL//YES
		4-) Normal (Normal) Ambar Çıkışı//YES
		5-) Normal (Normal) Satış Faturası//YES
		6-) Normal (Normal) Alış İadesi//YES
		7-) Evet//YES
		8-) Evet//Yes
	**************************************************************/
}
