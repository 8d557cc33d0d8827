/*
 * Holds the user-facing texts for validation failures, missing records, duplicates and successful
 * operations as compile-time string constants, grouped into regions by domain area. Almost every
 * text is Turkish; InvalidParameterCount is the only English entry. The type has no instance
 * state, so callers read each message through the type name and nothing has to be constructed or
 * initialized first. Because the members are const, each calling assembly gets its own copy of the
 * value when it compiles, so a changed text only shows up in another assembly after that assembly
 * is rebuilt.
 */
namespace Domain.Aldara.Constants
{
    /// <summary>
    /// Only const members are declared, so the struct has no fields; an instance of it would add
    /// nothing to reading the constants through the type name.
    /// </summary>
    public struct Strings
    {
        public const string InvalidValue = "Geçersiz değer";
        /// <summary>
        /// The one English message; every other constant in this struct holds Turkish text.
        /// </summary>
        public const string InvalidParameterCount = "Invalid parameter count";

        /// <summary>
        /// IdNotEmpty covers an id that is missing, while IdGreaterThanZero covers an id that is
        /// present but 0 or negative, so a check for zero belongs with the second text.
        /// </summary>
        public const string IdNotEmpty = "Id girilmesi zorunludur.";
        public const string IdGreaterThanZero = "Id sıfırdan büyük olmalıdır.";
        /// <summary>
        /// Worded as a progress notice for an operation that is still running, not as an error.
        /// </summary>
        public const string OperationContinues = "İşlem devam ediyor.";


        #region User
        public const string FirstNameNotEmpty = "İsim girilmesi zorunludur.";
        public const string LastNameNotEmpty = "Soyisim girilmesi zorunludur.";
        /// <summary>
        /// NameMinLength and NameMaxLength together state a range of 3 to 100 characters. The
        /// numbers exist only inside the text, so any code that enforces a different length has to
        /// be changed together with these strings.
        /// </summary>
        public const string NameMinLength = "İsim en az 3 karakter olmalıdır.";
        public const string NameMaxLength = "İsim en fazla 100 karakter olmalıdır.";
        public const string UserNameNotEmpty = "Kullanıcı adı girilmesi zorunludur.";
        /// <summary>
        /// UserNameNoSpace and UserNameMinCharacter state two separate rules: no space anywhere in
        /// the user name, and at least 3 characters.
        /// </summary>
        public const string UserNameNoSpace = "Kullanıcı adı boşluk içermemelidir.";
        public const string UserNameMinCharacter = "Kullanıcı adı en az 3 karakter olmalıdır.";
        public const string UserPasswordNotEmpty = "Şifre girilmesi zorunludur.";
        public const string UserNameExists = "Kullanıcı adı zaten mevcut.";
        public const string UserNotFound = "Kullanıcı kaydı bulunamadı.";
        public const string UserNotFoundActive = "Kullanıcı kaydı bulunamadı veya aktif değil.";
        public const string UserAssignClaimsNotNull = "Kullanıcı rolleri belirtilmelidir.";
        /// <summary>
        /// These two texts tell apart changing the role of an existing admin user and assigning the
        /// admin role to someone else.
        /// </summary>
        public const string UserDeniedEditForAdmin = "Admin kullanıcısının rolü değiştirilemez.";
        public const string UserAdminClaimNotAssign = "Admin rolü atanamaz.";
        public const string UserWrongRoles = "Rollerde yanlışlık var.";
        public const string UserOrPasswordWrong = "Kullanıcı adı veya şifre yanlış girildi.";
        public const string UserIsPassive = "Kullanıcı pasif durumdadır.";
        /// <summary>
        /// This text and the three after it describe what happened to a refresh token or a session:
        /// reuse of a revoked parent token, a terminated session, revocation by logout, and
        /// replacement by a newer token. They are not input errors.
        /// </summary>
        public const string InvalidRefreshTokenReuse = "İptal edilen üst token yeniden kullanılmaya çalışıldı.";    
        public const string SessionTerminated = "Oturum sonlandırıldı.";    
        public const string RevokeRefreshTokenLogout = "Çıkış yapılarak iptal edildi.";    
        public const string ReplacedByNewToken = "Yeni tokenla değiştirildi.";    
        public const string UserAssignScreensNotNull = "Kullanıcı ekranları belirtilmelidir.";
        public const string UserWrongScreens = "Ekran atamasında yanlışlık var.";
        #endregion

        /// <summary>
        /// The depot number accepts 0, but the user number on the next line does not. A value of 0
        /// matches this rule's wording and fails the second one.
        /// </summary>
        public const string DorlariaDepotNoGreaterThanOrEqualToZero = "Dorlaria depo no sıfır veya sıfırdan büyük olmalıdır.";
        public const string DorlariaUserNoGreaterThanZero = "Dorlaria kullanıcı no sıfırdan büyük olmalıdır.";

        #region Current
        public const string CurrentCodeNotEmpty = "Cari personel kodu girilmesi zorunludur.";
        /// <summary>
        /// CurrentCodeNotEmpty reads the same as CurrentEmployeeCodeNotEmpty below. Two constants
        /// lead to one visible message.
        /// </summary>
        public const string CurrentCodeMaxLength = "Cari personel kodu en fazla 25 karakter olmalıdır.";
        #endregion

        #region Stock
        public const string StockNotFound = "Stok bulunamadı.";
        /// <summary>
        /// Stock code is limited to 1 to 25 characters and stock name to 1 to 127. With a minimum
        /// of 1, an empty value falls under both the NotEmpty wording and the MinLength wording.
        /// </summary>
        public const string StockCodeNotEmpty = "Stok kodu girilmesi zorunludur";
        public const string StockCodeMinLength = "Stok kodu en az 1 karakter olmalıdır.";
        public const string StockCodeMaxLength = "Stok kodu en fazla 25 karakter olmalıdır.";
        public const string StockNameNotEmpty = "Stok ismi girilmesi zorunludur";
        public const string StockNameMinLength = "Stok ismi en az 1 karakter olmalıdır.";
        public const string StockNameMaxLength = "Stok ismi en fazla 127 karakter olmalıdır.";
        public const string Unit1NameNotEmpty = "Birim1 adı girilmesi zorunludur.";
        public const string Unit1NameMinLength = "Birim1 adı en az 1 karakter olmalıdır.";
        public const string Unit1NameMaxLength = "Birim1 adı en fazla 10 karakter olmalıdır.";
        public const string Unit1FactorGreaterThanZero = "Birden fazla faktör sıfırdan büyük olmalıdır.";
        public const string WholesaleTaxPntrNotEmpty = "Toptan vergi tipi girilmesi zorunludur.";
        public const string RetailTaxPntrNotEmpty = "Perakende vergi tipi girilmesi zorunludur.";
        /// <summary>
        /// Holds the same text as RetailTaxPntrNotEmpty above, so both names produce the same
        /// visible message and compare equal.
        /// </summary>
        public const string RetailTaxPntr = "Perakende vergi tipi girilmesi zorunludur.";
        public const string StockExists = "Stok zaten mevcut.";
        public const string StockAdded = "Stok elklendi.";
        /// <summary>
        /// Written in capitals as a placeholder product name to display, not as an error or status
        /// message.
        /// </summary>
        public const string UndefinedProduct = "TANIMSIZ ÜRÜN";


        #endregion

        #region Barcode
        public const string BarcodeNotFound = "Barkod bulunamadı.";
        public const string BarcodeNotEmpty = "Barkod girilmesi zorunludur";
        public const string BarcodeMinLength = "Barkod en az 1 karakter olmalıdır.";
        public const string BarcodeMaxLength = "Barkod en fazla 50 karakter olmalıdır.";
        /// <summary>
        /// The range of 0 to 3 quoted here is the same as the values of the four
        /// BarkodIcerikBilgisiTuru members, Kod = 0 through KodTutar = 3. The 0 to 5 range on the
        /// next line is the same as BarkodTipi, Ean13 = 0 through Code39 = 5.
        /// </summary>
        public const string BarcodeContentBetween = "Barkod içeriği 0 ile 3 arasında veya eşit olmalıdır.";
        public const string BarcodeTypeBetween = "Barkod tipi 0 ila 5 arasında veya eşit olmalıdır.";
        /// <summary>
        /// Unlike the two barcode ranges above, this range starts at 1 and not at 0.
        /// </summary>
        public const string UnitPntrBetween = "Birim değeri 1 ila 4 arasında veya eşit olmalıdır";
        public const string BarcodeAlreadyExists = "Barkod zaten mevcut.";
        public const string BarcodeAdded = "Barkod eklendi.";
        #endregion

        #region CurrentAccount
        public const string CurrentAccountNotFound = "Cari hesap bulunamadı.";
        public const string CurrentAccountAdded = "Cari hesap eklendi.";
        public const string CurrentAccountUpdated = "Cari hesap güncellendi.";
        public const string CurrentAccountCodeAlreadyExists = "Cari hesap kodu zaten mevcut.";
        public const string CurrentAccountCodeNotEmpty = "Cari hesap kodu girilmesi zorunludur.";
        /// <summary>
        /// The account code is limited to 2 to 25 characters, which is a higher minimum than the 1
        /// used for stock and barcode codes.
        /// </summary>
        public const string CurrentAccountCodeMinLength = "Cari hesap kodu en az 2 karakter olmalıdır.";
        public const string CurrentAccountCodeMaxLength = "Cari hesap kodu en fazla 25 karakter olmalıdır.";
        public const string Title1NotEmpty = "Ünvan1 girilmesi zorunludur.";
        public const string Title1MaxLength = "Ünvan1 en fazla 127 karakter olmalıdır.";
        public const string Title2MaxLength = "Ünvan2 en fazla 127 karakter olmalıdır.";
        public const string TaxOfficeMaxLength = "Vergi dairesi en fazla 50 karakter olmalıdır.";
        public const string TaxNumberNotEmpty = "Vergi numarası girilmesi zorunludur";
        /// <summary>
        /// Together with TaxNumberMaxLength, this allows a tax number of exactly 10 or 11
        /// characters.
        /// </summary>
        public const string TaxNumberMinLength = "Vergi numarası en az 10 karakter olmalıdır";
        public const string TaxNumberMaxLength = "Vergi numarası en fazla 11 karakter olmalıdır";
        public const string SalePriceListNoGreaterThanZero = "Satış fiyatı liste no sıfırdan büyük olmalıdır.";
        public const string EmailInvalid = "Geçersiz email formatı";
        public const string EmailMaxLength = "Email en fazla 127 karakter olmalıdır.";
        public const string MobilePhoneMaxLength = "Cep telefonu en fazla 20 karakter olmalıdır.";
        public const string RepresentativeCodeMaxLength = "Temsilci kodu en fazla 25 karakter olmalıdır.";
        /// <summary>
        /// Both address numbers accept 0, while SalePriceListNoGreaterThanZero above rejects it.
        /// </summary>
        public const string InvoiceAddressNoGreaterThanOrEqualToZero = "Fatura adres no sıfırdan büyük veya eşit olmalıdır.";
        public const string ShippingAddressNoGreaterThanOrEqualToZero = "Sevk adres no sıfırdan büyük veya eşit olmalıdır.";
        /// <summary>
        /// The discount code has a short limit of 4 characters, far below the usual code limit of
        /// 25.
        /// </summary>
        public const string CurrentAccountDiscountCodeMaxLength = "Cari hesap indirim kodu en fazla 4 karakter olmalıdır.";
        public const string TaxNumberAlreadyExists = "Vergi numarası zaten mevcut.";
        #endregion CurrentAccount

        #region Address
        public const string AddressNotFound = "Adres bulunamadı.";
        #endregion

        #region SalePriceList
        public const string SalePriceListNotFound = "Satış fiyat listesi bulunamadı.";
        #endregion

        #region Discount
        public const string DiscountNotFound = "İskonto tanımı bulunamadı.";
        #endregion

        #region DocumentType
        public const string DocumentTypeNotFound = "Evrak tipi bulunamadı.";
        public const string DocumentTypeAdded = "Evrak tipi eklendi.";
        public const string DocumentTypeUpdated = "Evrak tipi güncellendi.";
        public const string DocumentTypeCodeNotEmpty = "Evrak tipi kodu girilmesi zorunludur.";
        public const string DocumentNameNotEmpty = "Evrak adı girilmesi zorunludur.";
        /// <summary>
        /// The short name of a document type is limited to 6 characters, and the serial on the next
        /// lines to 20.
        /// </summary>
        public const string ShortNameMaxLength = "Kısa isim en fazla 6 karakter olmalıdır.";
        public const string DocumentSerialNotEmpty = "Evrak serisi girilmesi zorunludur.";
        public const string DocumentSerialMaxLength = "Evrak serisi en fazla 20 karakter olmalıdır.";
        public const string DocumentTypeIdAlreadyExists = "Döküman tip no zaten mevcut.";
        #endregion

        #region Document
        public const string DocumentNotFound = "Evrak bulunamadı.";
        public const string DocumentNotRecorded = "Evrak kaydı gerçekleşmedi.";
        public const string DocumentSaved = "Evrak kayıt edildi.";
        #endregion

        #region DocumentTransactionBasic
        /// <summary>
        /// The three header texts and the three detail texts form pairs. The document type, the
        /// transaction type and the kind are each validated separately for a header and for a
        /// detail line, and each case gets its own message.
        /// </summary>
        public const string InvalidHeaderDocumentType = "Geçersiz başlık evrak tipi";
        public const string InvalidHeaderTransactionType = "Geçersiz başlık hareket tipi";
        public const string InvalidHeaderKind = "Geçersiz başlık cinsi";
        public const string InvalidDetailDocumentType = "Geçersiz detay evrak tipi";
        public const string InvalidDetailTransactionType = "Geçersiz detay hareket tipi";
        public const string InvalidDetailKind = "Geçersiz detay cinsi";
        public const string DocumentDetailNotFound = "Evrak detayı bulunamadı.";
        #endregion

        #region InitialValuePurpose
        /// <summary>
        /// This region holds mainly not-found texts for reference data such as company, branch,
        /// bank, depot, cash box, location and tax records. It also holds two code-required texts
        /// for banks and cash boxes.
        /// </summary>
        public const string CompanyNotFound = "Firma bulunamadı.";
        public const string BranchNotFound = "Şube bulunamadı.";
        public const string BankNotFound = "Banka bulunamadı.";
        public const string BankCodeNotEmpty = "Banka kodu girilmesi zorunludur.";
        public const string DepotNotFound = "Depo bulunamadı.";
        public const string SafeNotFound = "Kasa bulunamadı.";
        public const string SafeCodeNotEmpty = "Kasa kodu girilmesi zorunludur.";
        public const string ExpenseAccountNotFound = "Masraf hesabı bulunamadı.";
        public const string PaymentPlanNotFound = "Ödeme planı bulunamadı.";
        public const string ResponsibilityCenterNotFound = "Sorumluluk merkezi bulunamadı.";
        public const string CountryNotFound = "Ülke bulunamadı.";
        public const string CityNotFound = "Şehir bulunamadı.";
        public const string DistrictNotFound = "İlçe bulunamadı.";
        public const string TaxOfficeNotFound = "Vergi dairesi bulunamadı.";
        public const string CurrentEmployeeNotFound = "Cari personel bulunamadı.";
        public const string CurrentEmployeeCodeNotEmpty = "Cari personel kodu girilmesi zorunludur.";
        public const string ProjectNotFound = "Proje bulunamadı.";
        public const string TaxNotFound = "Vergi bulunamadı.";
        #endregion

        #region CashRegisterTransaction
        /// <summary>
        /// The only text in the CashRegisterTransaction region; it covers a count that arrives
        /// without any detail lines.
        /// </summary>
        public const string CountingDetailNotEmpty = "Sayım detayı girilmesi zorunludur.";
        #endregion

        #region Term
        /// <summary>
        /// The cheque and the bond each have their own required reference-number text. The
        /// not-found text and the duplicate-code text that follow name order, cheque and bond
        /// together in one message.
        /// </summary>
        public const string CustomerChequeRefNoNotEmpty = "Müşteri çeki referans numarası girilmesi zorunludur.";
        public const string CustomerBondRefNoNotEmpty = "Müşteri senedi referans numarası girilmesi zorunludur.";
        public const string PaymentOrderChequeBondNotFound = "Ödeme emri, çek, senet bulunamadı.";
        public const string PaymentOrderCodeAlreadyExists = "Ödeme emri, çek, senet kodu zaten mevcut.";
        #endregion

        #region Stock 
        /// <summary>
        /// This is a second region labelled Stock. It is separate from the one above, and the two
        /// share only the label. It covers transfers between depots.
        /// </summary>
        public const string SourceAndDestinationDepotShouldBeDifferent = "Kaynak ve hedef depo aynı olamaz.";
        public const string DepotTypeShouldBeShippingDepot = "Nakliye depo tipi mikrodan nakliye deposu olarak ayarlanmalıdır.";
        #endregion

        #region Stock Count
        /// <summary>
        /// Worded as a rule that the number of requested items must equal the number of records.
        /// </summary>
        public const string DetailCountsShouldBeEqual = "İstek ve kayıt sayısı eşit olmalıdır.";

        #endregion

        #region CountResult
        /// <summary>
        /// States a uniqueness rule over three fields: date, depot and stock code. For example, a
        /// second count result for the same stock code in the same depot on the same date is the
        /// case this text covers.
        /// </summary>
        public const string CountResultExists = "Aynı tarihte, aynı depoda, aynı stok kodundan sadece bir kayıt olabilir.";
        #endregion


        #region CurrentOrder
        public const string OrderNotFound = "Sipariş bulunamadı.";
        public const string OrderClosed = "Sipariş kapatıldı.";
        /// <summary>
        /// OrderClosed reports a state, while OrderRemainingQuantityShouldBeZero states a
        /// precondition on the remaining quantity.
        /// </summary>
        public const string OrderRemainingQuantityShouldBeZero = "Sipariş kalan miktarı sıfır olmalıdır.";
        #endregion
    }
}
