/*
 * Posts documents sent by the mobile and web clients into the Dorlaria ERP tables, and keeps
 * document-type definitions and inter-depot staging rows in the Aldara database. AddDocument is
 * the main path. It rejects a mobile document it has already posted, then loads the company,
 * branch, user, document type and USD rate into a DocumentDto. Next it creates placeholder stocks
 * if the option is on and routes the DTO to one builder by document type or table type, all inside
 * one ReadCommitted transaction on a Dorlaria context. Sort numbers come from the highest stored
 * number plus one, read through DAL helpers or raw SQL on connection strings from configuration.
 * Inter-depot transfers can be held in Aldara staging tables. SenderInterDepotShippingReceipt
 * copies them into stock transactions marked in transit, and ConfirmationInterDepotShippingReceipt
 * marks those delivered.
 */
using System.Data;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Autofac;
using AutoMapper;
using AutoMapper.Execution;
using AutoMapper.Internal;
using Business.Abstract;
using Business.Mobile;
using Business.Rules;
using Business.Validators;
using Business.Validators.Document;
using DataAccess.Aldara.Abstract;
using DataAccess.Aldara.EF;
using DataAccess.Dorlaria.Abstract;
using DataAccess.Dorlaria.EF;
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using FluentValidation;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Configuration;
using Models.Common;
using Models.Models.Common;
using Models.Models.Document;
using Models.Models.Price;
using Models.Models.Stock;
using Microsoft.Data.SqlClient;
using Models.Models.CurrentAccount;
using Newtonsoft.Json;
using QUASATEC.Core.Aspects.Autofac.Logging;
using QUASATEC.Core.Aspects.Autofac.Security;
using QUASATEC.Core.Aspects.Autofac.Validation;
using QUASATEC.Core.Caching;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Extensions;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Logging.Serilog;
using QUASATEC.Core.Logging.Serilog.Logger;
using QUASATEC.Core.Paging;
using QUASATEC.Core.Repositories;
using static Domain.Dorlaria.Constants.DorlariaStatic;
using static System.Net.WebRequestMethods;

namespace Business.Concrete;

public sealed partial class DocumentManager : IDocumentService
{
    private readonly IDorlariaDocumentTypeDal _documentTypeDal;
    private readonly IMapper _mapper;
    private readonly IStockDal _stockDal;
    private readonly IBarcodeDefinitionDal _barcodeDefinitionDal;
    /// <summary>
    /// Each public method creates its own short-lived contexts from these factories. The Dorlaria
    /// context holds stocks, stock, order and current-account transactions. The Aldara context
    /// holds users, document types and the inter-depot staging tables.
    /// </summary>
    private readonly IDbContextFactory<DorlariaDbContext> _dorlariaContextFactory;
    private readonly IDbContextFactory<AldaraDbContext> _aldaraContextFactory;
    private readonly IStockTransactionDal _stockTransactionDal;
    private readonly ICurrentAccountDal _currentAccountDal;
    private readonly ICurrentAccountTransactionDal _currentAccountTransactionDal;
    private readonly IUserDal _userDal;
    private readonly ICommonService _commonService;
    private readonly IPriceService _priceService;
    /// <summary>
    /// Used for the instance rules (uniqueness, shipping-depot check). Other rules in this class
    /// are called statically on DocumentRules, UserRules, OrderRules and CurrentAccountRules.
    /// </summary>
    private readonly DocumentRules _documentRules;
    private readonly StockRules _stockRules;
    private readonly IEInvoiceProcessDal _eInvoiceProcessDal;
    private readonly IOrderDal _orderDal;
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly IDepotOrderDal _depotOrderDal;
    /// <summary>
    /// Supplies the DorlariaConnectionString and AldaraConnectionString used by the raw SQL
    /// helpers, and the ByPassOptions:Name header name logged in AddDocument.
    /// </summary>
    private readonly IConfiguration _configuration;
    private static readonly object _documentLockObject = new();
    /// <summary>
    /// Detail rows of the inter-depot staging table, written into the Aldara context by
    /// AddStockTransaction and read and deleted by the virtual-table and sender methods.
    /// </summary>
    private readonly IInterDepotShippingReceiptVirtualTableDal _interDepot;
    private readonly IInterDepotShippingReceiptVirtualTableHeaderDal _interDepotHeader;
    /// <summary>
    /// Stores the DorlariaGuid, serial and sort number of each posted mobile document; AddDocument
    /// reads it before posting and adds to it only after a successful commit.
    /// </summary>
    private readonly IMobileUuidService _mobileUuidService;

    /// <summary>
    /// Only stores the injected dependencies. No database work happens here, so every query runs
    /// later inside the calling method with the contexts that method creates.
    /// </summary>
    public DocumentManager(IDorlariaDocumentTypeDal documentTypeDal, IMapper mapper, IStockDal stockDal, IBarcodeDefinitionDal barcodeDefinitionDal,
        IDbContextFactory<DorlariaDbContext> factory, IDbContextFactory<AldaraDbContext> appFactory, IStockTransactionDal stockTransactionDal,
        ICurrentAccountDal currentAccountDal, ICurrentAccountTransactionDal currentAccountTransactionDal, IUserDal userDal, ICommonService commonService,
        IPriceService priceService, DocumentRules documentRules, StockRules stockRules, IEInvoiceProcessDal eInvoiceProcessDal, IOrderDal orderDal,
        IHttpContextAccessor httpContextAccessor, IDepotOrderDal depotOrderDal, IInterDepotShippingReceiptVirtualTableDal interDepotShipping,
        IInterDepotShippingReceiptVirtualTableHeaderDal interDepotShippingHeader, IConfiguration configuration,
        IMobileUuidService mobileUuidService)
    {
        _documentTypeDal = documentTypeDal;
        _mapper = mapper;
        _stockDal = stockDal;
        _barcodeDefinitionDal = barcodeDefinitionDal;
        _dorlariaContextFactory = factory;
        _aldaraContextFactory = appFactory;
        _stockTransactionDal = stockTransactionDal;
        _currentAccountDal = currentAccountDal;
        _currentAccountTransactionDal = currentAccountTransactionDal;
        _userDal = userDal;
        _commonService = commonService;
        _priceService = priceService;
        _documentRules = documentRules;
        _stockRules = stockRules;
        _eInvoiceProcessDal = eInvoiceProcessDal;
        _orderDal = orderDal;
        _httpContextAccessor = httpContextAccessor;
        _depotOrderDal = depotOrderDal;
        _configuration = configuration;
        _interDepot = interDepotShipping;
        _interDepotHeader = interDepotShippingHeader;
        _mobileUuidService = mobileUuidService;
    }

    /// <summary>
    /// The aspect attributes wrap the method, so DocumentTypeAddValidator is applied to the model
    /// and the call is logged through FileLogger before and around the body.
    /// </summary>
    [ValidationAspect(typeof(DocumentTypeAddValidator))]
    [SerilogAspect(typeof(FileLogger))]
    public string AddDocumentType(AddDocumentTypeModel model)
    {
        // Enum.TryParse on the numeric text accepts any integer in the enum's range, even one with
        // no named member. For example Id 7 gives (DorlariaDocumentTypes)7. The bool result is
        // ignored, so a failed parse leaves the default value.
        Enum.TryParse(model.Id.ToString(), out DorlariaDocumentTypes documentTypeId);
        // Passes null as the second argument because no existing row is being edited.
        // UpdateDocumentType passes the loaded entity there instead.
        this._documentRules.DocumentTypeIdShouldBeUnique(documentTypeId, null);
        DorlariaDocumentType documentType = this._mapper.Map<DorlariaDocumentType>(model);
        using AldaraDbContext context = _aldaraContextFactory.CreateDbContext();
        // Adds the mapped entity through a fresh Aldara context that is disposed when the method
        // returns.
        _documentTypeDal.Add(documentType, context);
        return "Evrak tipi eklendi.";
    }

    /// <summary>
    /// Two operation names are given to the security aspect here, while GetDocumentTypes lists only
    /// "DocumentTypeList".
    /// </summary>
    [SecuredOperation("DocumentTypeList", "ByPass")]
    public DocumentTypeModel GetDocumentType(int id)
    {
        Enum.TryParse(id.ToString(), out DorlariaDocumentTypes documentTypeId);
        using AldaraDbContext context = _aldaraContextFactory.CreateDbContext();
        // Projects straight to DocumentTypeModel with the mapper's configuration and queries the
        // DorlariaDocumentTypes set of the context created just above.
        DocumentTypeModel result = this._documentTypeDal.GetAutoMapper<DocumentTypeModel>(x => x.Id == documentTypeId, this._mapper.ConfigurationProvider,
            null, false, context.DorlariaDocumentTypes);
        // The existence rule runs on the projected model, so a missing id is handled by
        // DocumentRules rather than returned to the caller as null.
        DocumentRules.DocumentTypeShouldExists(result);
        return result;
    }

    [SecuredOperation("DocumentTypeList")]
    public EnumerableModel<DocumentTypeModel> GetDocumentTypes(PageRequest pageRequest)
    {
        using AldaraDbContext context = _aldaraContextFactory.CreateDbContext();
        // No filter or ordering is given, so paging follows whatever order the DAL applies; Page
        // and PageSize come from the request unchanged.
        IPaginate<DocumentTypeModel> model = this._documentTypeDal.GetPageListAutoMapper<DocumentTypeModel>(_mapper.ConfigurationProvider, null,
            null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.DorlariaDocumentTypes);
        // Converts the IPaginate page into the service's EnumerableModel shape with AutoMapper.
        return this._mapper.Map<EnumerableModel<DocumentTypeModel>>(model);
    }

    [SecuredOperation("DocumentTypeList", "ByPass")]
    public EnumerableModel<DocumentTypeModel> GetDocumentTypesByLastUpdate(PageRequest pageRequest, DateTime lastUpdate)
    {
        using AldaraDbContext context = _aldaraContextFactory.CreateDbContext();
        // Uses a strict greater-than, so clients syncing from their last timestamp get only rows
        // changed after it. A row stamped exactly at lastUpdate is not returned again.
        IPaginate<DocumentTypeModel> model = this._documentTypeDal.GetPageListAutoMapper<DocumentTypeModel>(this._mapper.ConfigurationProvider,
            x => x.LastUpdate > lastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.DorlariaDocumentTypes);
        return this._mapper.Map<EnumerableModel<DocumentTypeModel>>(model);
    }

    [SecuredOperation("DocumentTypeUpdate")]
    [ValidationAspect(typeof(DocumentTypeUpdateValidator))]
    [SerilogAspect(typeof(FileLogger))]
    public string UpdateDocumentType(UpdateDocumentTypeModel model)
    {
        // Same numeric enum parse as AddDocumentType; the parsed id both finds the row and feeds
        // the uniqueness check.
        Enum.TryParse(model.Id.ToString(), out DorlariaDocumentTypes documentTypeId);
        // Loads the row without passing a context set, and the flag argument differs from the
        // read-only lookups; the entity is then edited in memory and saved through a new Aldara
        // context.
        DorlariaDocumentType entity = this._documentTypeDal.Get(x => x.Id == documentTypeId, null, true);
        DocumentRules.DocumentTypeShouldExists(entity);
        // Passes the loaded entity so the uniqueness rule can compare the id against rows other
        // than this one.
        this._documentRules.DocumentTypeIdShouldBeUnique(documentTypeId, entity);
        // Copies the model's values onto the existing entity instead of creating a new one, so
        // columns the map does not touch keep their stored values.
        this._mapper.Map(model, entity);
        using AldaraDbContext context = _aldaraContextFactory.CreateDbContext();
        _documentTypeDal.Update(entity,false,context);
        return "Evrak tipi güncellendi.";
    }

    [SerilogAspect(typeof(FileLogger))]
    public DocumentResponseModel AddDocument(AddDocumentHeaderModel header)
    {
        // The outer try/finally only brackets the call with timestamped console lines. The real
        // rollback handling is the inner try/catch around the transaction.
        try
        {
            List<MobileUuidInfo> mobileUuids = _mobileUuidService.LoadMobileUuids();
            // A repeat is recognized only when both DorlariaGuid and DocumentSerial match a stored
            // entry. The same guid sent under another serial is treated as a new document.
            MobileUuidInfo? existingUuid = mobileUuids.FirstOrDefault(x => x.DorlariaGuid == header.DorlariaGuid && x.DocumentSerial == header.DocumentSerial);

            // For a repeat, no database context is opened. The response carries Success = false
            // with the serial and sort number recorded the first time, so a retrying client can
            // learn the original numbers.
            if (existingUuid != null)
            {
                Console.WriteLine($"DorlariaGuid zaten mevcut: {header.DorlariaGuid}, Seri: {existingUuid.DocumentSerial}, Sıra: {existingUuid.DocumentSortNo}");

                return new DocumentResponseModel
                {
                    Success = false,
                    DocumentSerial = existingUuid.DocumentSerial,
                    DocumentOrder = existingUuid.DocumentSortNo
                };
            }
            
            Console.WriteLine($"Yeni DorlariaGuid: {header.DorlariaGuid}, Seri: {header.DocumentSerial}, Sıra: {header.DocumentSortNo}");
            
            // Logs whether the current request carries a header named by the ByPassOptions:Name
            // setting. The check reads HttpContext directly, so this line expects to run inside a
            // request.
            Console.WriteLine($"ByPass: {_httpContextAccessor.HttpContext.Request.Headers.Any(x => x.Key == _configuration.GetValue<string>("ByPassOptions:Name"))}");
            Console.WriteLine($"{DateTime.Now} - {header.Details?.Count}");

            using DorlariaDbContext context = _dorlariaContextFactory.CreateDbContext();
            using AldaraDbContext aldaraDb = _aldaraContextFactory.CreateDbContext();
            using IDbContextTransaction transaction = _currentAccountTransactionDal.CreateTransaction(IsolationLevel.ReadCommitted, context);
            try
            {
                CompanyModel company = _commonService.GetCompanyByNo(header.CompanyNo);
                BranchModel branch = _commonService.GetBranchByNo(header.BranchNo, header.CompanyNo);
                User user = _userDal.Get(x => x.UserName == header.UserName, null, true, aldaraDb.Users);
                // Numeric parse as in AddDocumentType; the parsed id selects the type row and is
                // compared with EtiketBasimEvragi below.
                Enum.TryParse(header.DocumentTypeId.ToString(), out DorlariaDocumentTypes documentTypeId);
                UserRules.UserShouldExistsAndActive(user);
                DorlariaDocumentType documentType = _documentTypeDal.Get(x => x.Id == documentTypeId, null, true, aldaraDb.DorlariaDocumentTypes);
                DocumentRules.DocumentTypeShouldExists(documentType);
                // The USD buying rate for the document's calendar date (time part dropped) becomes
                // ExchangeRateForUsd. The builders store it and divide amounts by it for the
                // alternative cost.
                var exchangeRate = this._commonService.GetExchangeRate(header.Date.Date, (byte)ParaBirimleri.USD, KurHesaplamaSekli.DovizAlis);
                DocumentDto dto = new DocumentDto(header, documentType, user, company, branch, exchangeRate);

                // Placeholder stocks are created first, on the same Dorlaria context, so the rows
                // built later can reference stock codes that did not exist when the request
                // arrived.
                CreateUndefinedStocks(dto, context);
                // Runs on the DTO before any builder is called, so whatever it changes on the
                // header or details is what the entity builders read.
                Calculate(dto);

                // The label-print type is tested before TableType, so it goes to
                // AddEtiketBasimFisi whatever its table type is. Any other table type with no case
                // throws NotSupportedException, which the catch below turns into a rollback.
                DocumentResponseModel responseModel = documentTypeId == DorlariaDocumentTypes.EtiketBasimEvragi ? AddEtiketBasimFisi(dto, context) : documentType.TableType switch
                {
                    TabloTipi.StokHareket => AddStockTransaction(dto, Guid.Empty, context, aldaraDb),
                    TabloTipi.CariHareket => AddCurrentAccountTransaction(dto, context),
                    TabloTipi.StokVeCariHareket => AddStockAndCurrentAccountTransaction(dto, context, aldaraDb),
                    TabloTipi.DepolarArasiSiparis => AddDepotOrder(dto, context),
                    TabloTipi.MalKabulSiparisi => AddNormalOrderReceipt(dto, context),
                    _ => throw new NotSupportedException()
                };

                // Commit comes before AddMobileUuid. Any exception thrown earlier goes to the
                // catch and rethrows, so a failed post never records its UUID and a retry is
                // processed again.
                transaction.Commit();
                _mobileUuidService.AddMobileUuid(new MobileUuidInfo
                {
                    MobileUuid = header.MobileUuid,
                    DocumentSerial = header.DocumentSerial,
                    DocumentSortNo = header.DocumentSortNo,
                    DorlariaGuid = header.DorlariaGuid
                });

                // These two types return right after commit without the stock-row count and
                // without setting the response Date.
                if (dto.DocumentType.Id == DorlariaDocumentTypes.InterDepotOrderReceipt ||
                    dto.DocumentType.Id == DorlariaDocumentTypes.ProductionOrder)
                {
                    return responseModel;
                }

                // Counts stock rows that match the type's configured detail type, kind and
                // document type plus the header's serial and sort number. Each enum value is
                // formatted as text and parsed into the stock enum, so names and numbers must line
                // up between the two enum sets.
                responseModel.DetailRowCount = _stockTransactionDal.CountOfRecord(
                    x => (int)x.sth_tip == (int)Enum.Parse<StokHareketTipi>($"{dto.DocumentType.DetailType}") &&
                         (int)x.sth_cins == (int)Enum.Parse<StokHareketCinsi>($"{dto.DocumentType.DetailKind}") &&
                         (int)x.sth_evraktip == (int)Enum.Parse<StokHareketEvrakTipi>($"{dto.DocumentType.DetailDocumentType}") &&
                         x.sth_evrakno_seri == header.DocumentSerial &&
                         x.sth_evrakno_sira == header.DocumentSortNo
                    , false, context.StockTransactions);
                responseModel.Date = DateTime.Now;

                // The comparison runs only when at least one stock row was found. Types that write
                // no stock rows, such as a current-account-only document, return a zero count and
                // skip it. With 3 details and 3 rows the rule passes.
                if (responseModel.DetailRowCount > 0)
                    DocumentRules.DetailCountsShouldBeEqual(header.Details.Count, responseModel.DetailRowCount);

                return responseModel;
            }
            catch
            {
                // Rolls back the Dorlaria transaction, and the bare throw rethrows the original
                // exception with its stack intact for the logging aspect and the caller.
                transaction.Rollback();
                throw;
            }
        }
        finally
        {
            // Runs even when a repeat returns early or an exception escapes, giving a closing
            // timestamp for the request.
            Console.WriteLine($"{DateTime.Now} - {header.Details?.Count}");
        }
    }

    [SecuredOperation("ByPass")]
    [SerilogAspect(typeof(FileLogger))]
    public DocumentResponseModel AddDocumentForPos(AddDocumentForPosModel model)
    {
        if (model.Payments.Count == 0) throw new Exception("Evrak detayı bulunamadı.");
        throw new Exception();
    }

    private void CreateUndefinedStocks(DocumentDto dto, DorlariaDbContext context)
    {
        // The whole step is gated by the application-wide CreateUndefinedStock option; when it is
        // off, unknown stock codes are passed on as sent.
        if (!AppOptions.CreateUndefinedStock) return;

        foreach (AddDocumentDetailModel detail in dto.Header.Details)
        {
            // Details without a stock code (for example barcode-only rows) are left untouched.
            if (detail.StockCode == null) continue;

            // The detail is changed in place, so the code fixed to 13 characters here is also the
            // one written into the transaction rows later.
            detail.StockCode = detail.StockCode.FixTextLength(13);

            // An existing stock needs nothing more, and its barcode is not checked or created.
            bool stockExists = _stockDal.IsExists(x => x.sto_kod == detail.StockCode, true, context.Stocks);
            if (stockExists) continue;

            // An empty barcode takes the stock code as its value, and the barcode is then fixed to
            // 13 characters like the code.
            detail.Barcode = detail.Barcode.IfNullEmptyString(detail.StockCode);
            detail.Barcode = detail.Barcode.FixTextLength(13);

            // If the barcode is already defined, the detail is skipped entirely, so no stock is
            // created for the unknown code either.
            bool barcodeExists = _barcodeDefinitionDal.IsExists(x => x.bar_kodu == detail.Barcode, true, null);
            if (barcodeExists) continue;

            //stok kodu benzersiz olmali
            _stockRules.StockShouldNotExistsByCode(detail.StockCode);

            //stok tanimlama fisi
            StockAddModel stock = new()
            {
                UserName = dto.User.UserName,
                Code = detail.StockCode,
                Name = "TANIMSIZ ÜRÜN",
                Unit1Name = "ADET",
                Unit1Factor = 1,
                WholesaleTaxPntr = 1,
                RetailTaxPntr = 1
            };

            // A new sto_Guid is set on the mapped entity before the identity-insert add, which
            // writes through the same context and therefore inside AddDocument's transaction.
            var stockEntity = _mapper.Map<Stock_V16>(stock);
            stockEntity.sto_Guid = Guid.NewGuid();
            _stockDal.AddStockWithIdentityInsert(stockEntity, context);

            _stockRules.BarcodeShouldBeUnique(detail.Barcode, null);

            // The barcode row points at unit pointer 1, which is the single unit defined on the
            // placeholder stock above; content and type are set to 0.
            BarcodeAddModel barcode = new()
            {
                StockCode = detail.StockCode,
                Barcode = detail.Barcode,
                BarcodeContent = 0,
                BarcodeType = 0,
                UnitPntr = 1
            };

            var barcodeEntity = _mapper.Map<BarcodeDefinition_V16>(barcode);
            _barcodeDefinitionDal.Add(barcodeEntity, context);
        }
    }

    private double? GetLastEntryCost(string cariKodu, string stokKod)
    {
        string connectionString = _configuration.GetConnectionString("DorlariaConnectionString");

        string query = @"
                SELECT TOP 1
                        dbo.fn_StokHareketNetDeger(
                            sth_tutar, sth_iskonto1, sth_iskonto2, sth_iskonto3, sth_iskonto4,
                            sth_iskonto5, sth_iskonto6, sth_masraf1, sth_masraf2, sth_masraf3,
                            sth_masraf4, sth_otvtutari, sth_tip, 0, 0, sth_har_doviz_kuru,
                            sth_alt_doviz_kuru, sth_stok_doviz_kuru) /
                        NULLIF(sth_miktar, 0) /
                        NULLIF(sth_stok_doviz_kuru, 0) AS SonGirisMaliyetiKdvsiz
                    FROM dbo.STOK_HAREKETLERI
                    WHERE sth_tip = 0
                      AND sth_evraktip IN (3, 13)
                      AND sth_stok_kod = @StokKod
                      AND sth_normal_iade = 0
                    ORDER BY sth_tarih DESC";

        using var conn = new SqlConnection(connectionString);
        conn.Open();
        using var cmd = new SqlCommand(query, conn);
        cmd.Parameters.AddWithValue("@StokKod", stokKod);

        using var reader = cmd.ExecuteReader();
        if (reader.Read())
        {
            if (reader["SonGirisMaliyetiKdvsiz"] == DBNull.Value)
            {
                return null;
            }

            double value = Convert.ToDouble(reader["SonGirisMaliyetiKdvsiz"]);

            return value == 0 ? 0 : value;
        }

        return 0;
    }

    private DocumentResponseModel AddNormalOrderReceipt(DocumentDto dto, DorlariaDbContext context)
    {
        // An order receipt with no lines throws BusinessException before anything is written.
        if (dto.Header.Details.Count == 0) throw new BusinessException("Evrak detayı bulunamadı.");

        // Each detail becomes one SIPARISLER row. The loop index i (starting at 0) is written as
        // sip_satirno, so row numbers follow list order, not the detail's LineNo.
        for (int i = 0; i < dto.Header.Details.Count; i++)
        {
            AddDocumentDetailModel detail = dto.Header.Details[i];

            // Checks whether a row with this detail's DorlariaGuid already exists. If so, the
            // method returns that row's serial and sort number at once. Rows added for earlier
            // details in this loop stay in the context, and AddDocument then commits as for a
            // normal result.
            bool detailExist = _orderDal.IsExists(x => x.sip_Guid == detail.DorlariaGuid, false, context.Orders);
            if (detailExist)
            {
                Order_V16? orderTransaction = _orderDal.GetList(x => x.sip_Guid == detail.DorlariaGuid, null, null, true, context.Orders)
                    .FirstOrDefault();
                if (orderTransaction is not null)
                {
                    return new DocumentResponseModel
                    {
                        DorlariaGuid = orderTransaction.sip_Guid,
                        DocumentSerial = orderTransaction.sip_evrakno_seri,
                        DocumentOrder = orderTransaction.sip_evrakno_sira
                    };
                }
            }

            // For NormalOrderReceipt the source and destination depots on the header must differ.
            // The check repeats every iteration but reads only header fields.
            if (dto.DocumentType.Id == DorlariaDocumentTypes.NormalOrderReceipt)
            {
                DocumentRules.SourceAndDestinationDepotShouldBeDifferent(dto.Header);
            }

            // Order date and document date are today, while the delivery date is the header date.
            // The order type is Temin, delivered quantity starts at 0, and the depot is the
            // header's ShippingDepotNo.
            Order_V16 orderEntity = new()
            {
                sip_Guid = detail.DorlariaGuid,
                sip_create_date = DateTime.Now,
                sip_lastup_date = DateTime.Now,
                sip_create_user = dto.User.DorlariaUserNo,
                sip_lastup_user = dto.User.DorlariaUserNo,
                sip_tarih = DateTime.Today,
                sip_teslim_tarih = dto.Header.Date,
                sip_evrakno_seri = dto.Header.DocumentSerial,
                sip_evrakno_sira = dto.Header.DocumentSortNo,
                sip_belgeno = dto.Header.CustomDocumentNo.EmptyOrTrim(),
                sip_belge_tarih = DateTime.Today,
                sip_musteri_kod = dto.Header.CurrentAccountCode,
                sip_satirno = i,
                sip_projekodu = dto.Header.ProjectCode,
                sip_stok_sormerk = dto.Header.ResponsibilityCenterCode,
                sip_cari_sormerk = dto.Header.ResponsibilityCenterCode,
                sip_depono = dto.Header.ShippingDepotNo,
                sip_tip = SiparisTipi.Temin,
                sip_stok_kod = detail.StockCode,
                sip_miktar = detail.Quantity,
                sip_birim_pntr = detail.UnitPntr,
                sip_teslim_miktar = 0,
                sip_vergi_pntr = detail.TaxPntr,
                sip_fiyat_liste_no = detail.PriceListNo,
                sip_b_fiyat = detail.UnitPrice,
                sip_tutar = detail.Amount,
                sip_vergi = detail.Tax,
                sip_aciklama = ""
            };
            
            // The sort number is fetched only while the header value is zero or negative. After
            // the first line it is positive, so every later line shares it. For example, serial
            // "A" with highest stored order 41 gives 42 for all lines.
            if (dto.Header.DocumentSortNo <= 0)
            {
                dto.Header.DocumentSortNo = GetNextSortNoFromDatabase(dto.Header.DocumentSerial, dto);
            }
            orderEntity.sip_evrakno_sira = dto.Header.DocumentSortNo;

            // A null result from AddCallback is turned into a BusinessException, which makes
            // AddDocument roll back the whole document.
            Order_V16 addedOrder = _orderDal.AddCallback(orderEntity, context) ?? throw new BusinessException("Evrak bulunamadı.");
        }

        // Returns the header's serial and sort number with an empty guid, since order rows carry
        // per-line guids rather than one header guid.
        return new DocumentResponseModel(dto.Header.DocumentSerial, dto.Header.DocumentSortNo, Guid.Empty, false);
    }

    private DocumentResponseModel AddDepotOrder(DocumentDto dto, DorlariaDbContext context)
    {
        // A depot order with no lines throws BusinessException before anything is written.
        if (dto.Header.Details.Count == 0) throw new BusinessException("Evrak detayı bulunamadı.");

        for (int i = 0; i < dto.Header.Details.Count; i++)
        {
            AddDocumentDetailModel detail = dto.Header.Details[i];

            // Same repeat handling as AddNormalOrderReceipt, keyed on ssip_Guid. The first already
            // stored line ends the method with that row's numbers.
            bool detailExist = _depotOrderDal.IsExists(x => x.ssip_Guid == detail.DorlariaGuid, false, context.DepotOrder);
            if (detailExist)
            {
                DepotOrder_V16? depotOrderTransaction = _depotOrderDal.GetList(x => x.ssip_Guid == detail.DorlariaGuid, null, null, true, context.DepotOrder)
                    .FirstOrDefault();
                if (depotOrderTransaction is not null)
                {
                    return new DocumentResponseModel
                    {
                        DorlariaGuid = depotOrderTransaction.ssip_Guid,
                        DocumentSerial = depotOrderTransaction.ssip_evrakno_seri,
                        DocumentOrder = depotOrderTransaction.ssip_evrakno_sira
                    };
                }
            }

            // Only InterDepotOrderReceipt requires different source and destination depots; other
            // types routed here skip the check.
            if (dto.DocumentType.Id == DorlariaDocumentTypes.InterDepotOrderReceipt)
            {
                DocumentRules.SourceAndDestinationDepotShouldBeDifferent(dto.Header);
            }

            // The in and out depots come from the header's InDepotNo and OutDepotNo. The order,
            // document and delivery timestamps use DateTime.Now and the header date, and
            // ssip_satirno is the zero-based loop index.
            DepotOrder_V16 depotOrderEntity = new()
            {
                ssip_Guid = detail.DorlariaGuid,
                ssip_evrakno_seri = dto.Header.DocumentSerial,
                ssip_evrakno_sira = dto.Header.DocumentSortNo,
                ssip_create_date = DateTime.Now,
                ssip_lastup_date = DateTime.Now,
                ssip_projekodu = dto.Header.ProjectCode,
                ssip_sormerkezi = dto.Header.ResponsibilityCenterCode,
                ssip_girdepo = dto.Header.InDepotNo,
                ssip_cikdepo = dto.Header.OutDepotNo,
                ssip_create_user = dto.User.DorlariaUserNo,
                ssip_lastup_user = dto.User.DorlariaUserNo,
                ssip_teslim_tarih = dto.Header.Date,
                ssip_stok_kod = detail.StockCode,
                ssip_miktar = detail.Quantity,
                ssip_birim_pntr = detail.UnitPntr,
                ssip_b_fiyat = detail.UnitPrice,
                ssip_tutar = detail.Amount,
                ssip_tarih = DateTime.Now,
                ssip_satirno = i,
                ssip_belge_tarih = DateTime.Now,
                ssip_fiyat_liste_no = detail.PriceListNo,
                ssip_aciklama = "",
                ssip_belgeno = dto.Header.CustomDocumentNo.EmptyOrTrim()
            };
            
            // The next number is taken from DEPOLAR_ARASI_SIPARISLER only when the type is
            // InterDepotOrderReceipt. Any other type routed to AddDepotOrder is numbered from
            // SIPARISLER by GetNextSortNoFromDatabase.
            if (dto.Header.DocumentSortNo <= 0)
            {
                dto.Header.DocumentSortNo = GetNextSortNoFromDatabase(dto.Header.DocumentSerial, dto);
            }
            depotOrderEntity.ssip_evrakno_sira = dto.Header.DocumentSortNo;

            // A null result from AddCallback throws, so AddDocument rolls back every depot-order
            // line added so far.
            DepotOrder_V16 addedDepotOrder = _depotOrderDal.AddCallback(depotOrderEntity, context) ??
                           throw new BusinessException("Evrak kaydı gerçekleşmedi.");
        }

        return new DocumentResponseModel(dto.Header.DocumentSerial, dto.Header.DocumentSortNo, Guid.Empty, false);
    }

    private int GetNextSortNoFromDatabase(string documentSerial, DocumentDto dto)
    {
        // Opens its own SqlConnection from configuration, so this query runs apart from the EF
        // context and transaction that the caller is using.
        string connectionString = _configuration.GetConnectionString("DorlariaConnectionString");
        
        using var conn = new SqlConnection(connectionString);
        conn.Open();
        
        string query = string.Empty;
        
        // The table is chosen from the DTO's document type: depot-order receipts read
        // DEPOLAR_ARASI_SIPARISLER, and everything else reads SIPARISLER.
        if (dto.DocumentType.Id == DorlariaDocumentTypes.InterDepotOrderReceipt)
        {
            query = @"
            SELECT ISNULL(MAX(ssip_evrakno_sira), 0) + 1 AS NextSortNo
            FROM DEPOLAR_ARASI_SIPARISLER
            WHERE ssip_evrakno_seri = @DocumentSerial";
        }
        else
        {
            query = @"
            SELECT ISNULL(MAX(sip_evrakno_sira), 0) + 1 AS NextSortNo
            FROM SIPARISLER
            WHERE sip_evrakno_seri = @DocumentSerial";
        }
        
        using var cmd = new SqlCommand(query, conn);
        cmd.Parameters.AddWithValue("@DocumentSerial", documentSerial);

        // ISNULL(MAX(...), 0) + 1 gives 1 for a serial with no rows and highest-plus-one
        // otherwise. For example, a highest number of 17 gives 18. The null check falls back to 1
        // if no value comes back.
        object? result = cmd.ExecuteScalar();
        return result != null ? Convert.ToInt32(result) : 1;
    }

    private DocumentResponseModel AddStockAndCurrentAccountTransaction(DocumentDto dto, DorlariaDbContext context, AldaraDbContext aldaraDb)
    {
        // The current-account header is written first. It sets dto.Header.DocumentSortNo through
        // SortNoIncrement, so AddStockTransaction then sees a positive number and gives every
        // stock line the same sort number.
        var currentAccountTransactionDocument = AddCurrentAccountTransaction(dto, context);
        // The header's cha_Guid is passed as dorlariaId and stored in each stock line's
        // sth_fat_uid, linking the lines to that header.
        AddStockTransaction(dto, currentAccountTransactionDocument.DorlariaGuid, context, aldaraDb);
        // Returns the header's response, so the caller gets the cha_Guid and the number assigned
        // to both tables.
        return currentAccountTransactionDocument;
    }

    private DocumentResponseModel AddCurrentAccountTransaction(DocumentDto dto, DorlariaDbContext context)
    {
        // Checks that the document type carries usable header type settings before any enum parse
        // below relies on them.
        DocumentRules.TypesShouldBeValidForHeader(dto.DocumentType);

        // Loads only the e-invoice flag, address numbers, currency fields and rate method of the
        // account named in the header, not the full entity.
        var currentAccount = _currentAccountDal.Get(x => x.cari_kod == dto.Header.CurrentAccountCode,
            x => new
            {
                x.cari_efatura_fl,
                x.cari_fatura_adres_no,
                x.cari_sevk_adres_no,
                x.cari_doviz_cinsi,
                x.cari_doviz_cinsi1,
                x.cari_doviz_cinsi2,
                x.cari_KurHesapSekli
            }, null, false, context.CurrentAccounts);
        CurrentAccountRules.CurrentAccountShouldExists(currentAccount);

        // Picks the account code that closes the entry from the type's OpenClose. For example,
        // KasadanKapanacak requires the header's SafeCode and throws BusinessException if it is
        // empty. Any other value leaves the code empty.
        string cariKodu = dto.DocumentType.OpenClose switch
        {
            CariCinsi.AcikHesap => dto.Header.CurrentAccountCode.IfEmptyThrow(new BusinessException("Cari hesap kodu girilmesi zorunludur.")),
            CariCinsi.CariPersoneldenKapanacak => dto.User.DorlariaCurrentCode.IfEmptyThrow(new BusinessException("Cari personel kodu girilmesi zorunludur.")),
            CariCinsi.KasadanKapanacak => dto.Header.SafeCode.IfEmptyThrow(new BusinessException("Kasa kodu girilmesi zorunludur.")),
            CariCinsi.BankadanKapanacak => dto.Header.BankCode.IfEmptyThrow(new BusinessException("Banka kodu girilmesi zorunludur.")),
            _ => string.Empty,
        };

        EBelgeIslemTuru belgeIslemTuru = EBelgeIslemTuru.Tanimsiz;
        EIslemTuru eIslemTuru = EIslemTuru.Tanimsiz;

        // An account flagged for e-invoice is marked Fatura/EBelge when the company's e-invoice
        // start date is after MillenniumDate. An unflagged account is marked EArsiv when the
        // e-archive start date is. In every other case both stay Tanimsiz. The flag is read with
        // .Value, so it must not be null.
        if (dto.Company.EInvoiceStartDate > DorlariaStatic.MillenniumDate && currentAccount.cari_efatura_fl.Value)
        {
            belgeIslemTuru = EBelgeIslemTuru.Fatura;
            eIslemTuru = EIslemTuru.EBelge;
        }
        else if (dto.Company.EArchiveStartDate > DorlariaStatic.MillenniumDate && !currentAccount.cari_efatura_fl.Value)
        {
            belgeIslemTuru = EBelgeIslemTuru.EArsiv;
            eIslemTuru = EIslemTuru.EArsiv;
        }

        // Which branch runs depends on the configured Dorlaria version; both branches build the
        // same entity type.
        if (DorlariaStatic.Version == DorlariaVersions.V16)
        {
            // One header row is written with cha_satir_no 0. Missing discount, expense and tax
            // slots are filled with 0: Discounts {5, 2} gives iskonto1 = 5, iskonto2 = 2 and the
            // rest 0. A PaymentDue of 30 adds 30 days to the document date before ToIntFormat, and
            // 0 stores 0. The address number falls back to 1 when null.
            CurrentAccountTransaction_V16 entity = new()
            {
                cha_create_date = DateTime.Now,
                cha_create_user = dto.User.DorlariaUserNo,
                cha_lastup_date = DateTime.Now,
                cha_lastup_user = dto.User.DorlariaUserNo,
                cha_firmano = dto.Company.OrderNo,

                cha_subeno = dto.Branch.BranchNo,
                cha_evrak_tip = Enum.Parse<CariHareketEvrakTipi>($"{dto.DocumentType.HeaderDocumentType}"),
                cha_evrakno_seri = dto.Header.DocumentSerial,
                cha_evrakno_sira = dto.Header.DocumentSortNo,

                cha_satir_no = 0,
                cha_tarihi = dto.Header.Date.Date,
                cha_tip = Enum.Parse<CariHareketHareketTipi>($"{dto.DocumentType.HeaderType}"),
                cha_cinsi = Enum.Parse<CariHareketHareketCinsi>($"{dto.DocumentType.HeaderKind}"),
                cha_normal_Iade = dto.DocumentType.IsReturn ? NormalIade.Iade : NormalIade.Normal,
                cha_tpoz = dto.DocumentType.OpenClose == CariCinsi.AcikHesap ? CariHareketPozisyonu.Acik : CariHareketPozisyonu.Kapali,
                cha_ticaret_turu = dto.DocumentType.TradeType,
                cha_belge_no = dto.Header.CustomDocumentNo.EmptyOrTrim(),
                cha_belge_tarih = dto.Header.CustomDocumentDate.Date == dto.Header.Date.Date ? dto.Header.Date.Date : dto.Header.CustomDocumentDate.Date,
                cha_aciklama = "",
                cha_satici_kodu = dto.User.DorlariaCurrentCode,

                cha_projekodu = dto.Header.ProjectCode,
                cha_cari_cins = dto.DocumentType.OpenClose,
                cha_kod = cariKodu,
                cha_ciro_cari_kodu = dto.Header.CurrentAccountCode,
                cha_altd_kur = dto.ExchangeRateForUsd,
                cha_srmrkkodu = dto.Header.ResponsibilityCenterCode,
                cha_meblag = dto.Header.Amount,
                cha_aratoplam = dto.Header.SubTotal,
                cha_vade = dto.Header.PaymentDue > 0 ? dto.Header.Date.Date.AddDays(dto.Header.PaymentDue).ToIntFormat() : 0,
                cha_ft_iskonto1 = dto.Header.Discounts.Length <= 0 ? 0 : dto.Header.Discounts[0],
                cha_ft_iskonto2 = dto.Header.Discounts.Length <= 1 ? 0 : dto.Header.Discounts[1],
                cha_ft_iskonto3 = dto.Header.Discounts.Length <= 2 ? 0 : dto.Header.Discounts[2],
                cha_ft_iskonto4 = dto.Header.Discounts.Length <= 3 ? 0 : dto.Header.Discounts[3],
                cha_ft_iskonto5 = dto.Header.Discounts.Length <= 4 ? 0 : dto.Header.Discounts[4],
                cha_ft_iskonto6 = dto.Header.Discounts.Length <= 5 ? 0 : dto.Header.Discounts[5],
                cha_ft_masraf1 = dto.Header.Expenses.Length <= 0 ? 0 : dto.Header.Expenses[0],
                cha_ft_masraf2 = dto.Header.Expenses.Length <= 1 ? 0 : dto.Header.Expenses[1],
                cha_ft_masraf3 = dto.Header.Expenses.Length <= 2 ? 0 : dto.Header.Expenses[2],
                cha_ft_masraf4 = dto.Header.Expenses.Length <= 3 ? 0 : dto.Header.Expenses[3],
                cha_uuid = Guid.NewGuid().ToString().ToUpper(),
                cha_adres_no = currentAccount.cari_fatura_adres_no ?? 1,
                cha_e_islem_turu = eIslemTuru,
                cha_ebelge_Islemturu = belgeIslemTuru,
                cha_vergi1 = dto.Header.Taxes.Length <= 0 ? 0 : dto.Header.Taxes[0],
                cha_vergi2 = dto.Header.Taxes.Length <= 1 ? 0 : dto.Header.Taxes[1],
                cha_vergi3 = dto.Header.Taxes.Length <= 2 ? 0 : dto.Header.Taxes[2],
                cha_vergi4 = dto.Header.Taxes.Length <= 3 ? 0 : dto.Header.Taxes[3],
                cha_vergi5 = dto.Header.Taxes.Length <= 4 ? 0 : dto.Header.Taxes[4],
                cha_vergi6 = dto.Header.Taxes.Length <= 5 ? 0 : dto.Header.Taxes[5],
                cha_vergi7 = dto.Header.Taxes.Length <= 6 ? 0 : dto.Header.Taxes[6],
                cha_vergi8 = dto.Header.Taxes.Length <= 7 ? 0 : dto.Header.Taxes[7],
                cha_vergi9 = dto.Header.Taxes.Length <= 8 ? 0 : dto.Header.Taxes[8],
                cha_vergi10 = dto.Header.Taxes.Length <= 9 ? 0 : dto.Header.Taxes[9],
                cha_vergi11 = dto.Header.Taxes.Length <= 10 ? 0 : dto.Header.Taxes[10],
                cha_vergi12 = dto.Header.Taxes.Length <= 11 ? 0 : dto.Header.Taxes[11],
                cha_vergi13 = dto.Header.Taxes.Length <= 12 ? 0 : dto.Header.Taxes[12],
                cha_vergi14 = dto.Header.Taxes.Length <= 13 ? 0 : dto.Header.Taxes[13],
                cha_vergi15 = dto.Header.Taxes.Length <= 14 ? 0 : dto.Header.Taxes[14],
                cha_vergi16 = dto.Header.Taxes.Length <= 15 ? 0 : dto.Header.Taxes[15],
                cha_vergi17 = dto.Header.Taxes.Length <= 16 ? 0 : dto.Header.Taxes[16],
                cha_vergi18 = dto.Header.Taxes.Length <= 17 ? 0 : dto.Header.Taxes[17],
                cha_vergi19 = dto.Header.Taxes.Length <= 18 ? 0 : dto.Header.Taxes[18],
                cha_vergi20 = dto.Header.Taxes.Length <= 19 ? 0 : dto.Header.Taxes[19],
            };
            
            // Unlike the stock path, this always replaces the header's sort number with a freshly
            // computed one, whatever the client sent. Writing it back to dto lets the stock lines
            // that follow reuse it.
            dto.Header.DocumentSortNo = SortNoIncrement(dto, context);
            entity.cha_evrakno_sira = dto.Header.DocumentSortNo;

            // A null result from AddCallback throws, and AddDocument rolls the transaction back.
            CurrentAccountTransaction_V16 addedEntity = _currentAccountTransactionDal.AddCallback(entity, context) ?? 
                                   throw new BusinessException("Evrak kaydı gerçekleşmedi.");

            // Returns the stored entity's numbers and its cha_Guid, which the combined
            // stock-and-account path uses to link the lines.
            return new DocumentResponseModel(addedEntity.cha_evrakno_seri, addedEntity.cha_evrakno_sira, addedEntity.cha_Guid, true);
        }

        // The V17 branch fills the same CurrentAccountTransaction_V16 shape with the same field
        // mapping as V16, so a change to one initializer needs the same change in the other.
        if(DorlariaStatic.Version == DorlariaVersions.V17)
        {
            CurrentAccountTransaction_V16 entity = new()
            {
                cha_create_date = DateTime.Now,
                cha_create_user = dto.User.DorlariaUserNo,
                cha_lastup_date = DateTime.Now,
                cha_lastup_user = dto.User.DorlariaUserNo,
                cha_firmano = dto.Company.OrderNo,

                cha_subeno = dto.Branch.BranchNo,
                cha_evrak_tip = Enum.Parse<CariHareketEvrakTipi>($"{dto.DocumentType.HeaderDocumentType}"),
                cha_evrakno_seri = dto.Header.DocumentSerial,
                cha_evrakno_sira = dto.Header.DocumentSortNo,

                cha_satir_no = 0,
                cha_tarihi = dto.Header.Date.Date,
                cha_tip = Enum.Parse<CariHareketHareketTipi>($"{dto.DocumentType.HeaderType}"),
                cha_cinsi = Enum.Parse<CariHareketHareketCinsi>($"{dto.DocumentType.HeaderKind}"),
                cha_normal_Iade = dto.DocumentType.IsReturn ? NormalIade.Iade : NormalIade.Normal,
                cha_tpoz = dto.DocumentType.OpenClose == CariCinsi.AcikHesap ? CariHareketPozisyonu.Acik : CariHareketPozisyonu.Kapali,
                cha_ticaret_turu = dto.DocumentType.TradeType,
                cha_belge_no = dto.Header.CustomDocumentNo.EmptyOrTrim(),
                cha_belge_tarih = dto.Header.CustomDocumentDate.Date == dto.Header.Date.Date ? dto.Header.Date.Date : dto.Header.CustomDocumentDate.Date,
                cha_aciklama = "",
                cha_satici_kodu = dto.User.DorlariaCurrentCode,

                cha_projekodu = dto.Header.ProjectCode,
                cha_cari_cins = dto.DocumentType.OpenClose,
                cha_kod = cariKodu,
                cha_ciro_cari_kodu = dto.Header.CurrentAccountCode,
                cha_altd_kur = dto.ExchangeRateForUsd,
                cha_srmrkkodu = dto.Header.ResponsibilityCenterCode,
                cha_meblag = dto.Header.Amount,
                cha_aratoplam = dto.Header.SubTotal,
                cha_vade = dto.Header.PaymentDue > 0 ? dto.Header.Date.Date.AddDays(dto.Header.PaymentDue).ToIntFormat() : 0,
                cha_ft_iskonto1 = dto.Header.Discounts.Length <= 0 ? 0 : dto.Header.Discounts[0],
                cha_ft_iskonto2 = dto.Header.Discounts.Length <= 1 ? 0 : dto.Header.Discounts[1],
                cha_ft_iskonto3 = dto.Header.Discounts.Length <= 2 ? 0 : dto.Header.Discounts[2],
                cha_ft_iskonto4 = dto.Header.Discounts.Length <= 3 ? 0 : dto.Header.Discounts[3],
                cha_ft_iskonto5 = dto.Header.Discounts.Length <= 4 ? 0 : dto.Header.Discounts[4],
                cha_ft_iskonto6 = dto.Header.Discounts.Length <= 5 ? 0 : dto.Header.Discounts[5],
                cha_ft_masraf1 = dto.Header.Expenses.Length <= 0 ? 0 : dto.Header.Expenses[0],
                cha_ft_masraf2 = dto.Header.Expenses.Length <= 1 ? 0 : dto.Header.Expenses[1],
                cha_ft_masraf3 = dto.Header.Expenses.Length <= 2 ? 0 : dto.Header.Expenses[2],
                cha_ft_masraf4 = dto.Header.Expenses.Length <= 3 ? 0 : dto.Header.Expenses[3],
                cha_uuid = Guid.NewGuid().ToString().ToUpper(),
                cha_adres_no = currentAccount.cari_fatura_adres_no ?? 1,
                cha_e_islem_turu = eIslemTuru,
                cha_ebelge_Islemturu = belgeIslemTuru,
                cha_vergi1 = dto.Header.Taxes.Length <= 0 ? 0 : dto.Header.Taxes[0],
                cha_vergi2 = dto.Header.Taxes.Length <= 1 ? 0 : dto.Header.Taxes[1],
                cha_vergi3 = dto.Header.Taxes.Length <= 2 ? 0 : dto.Header.Taxes[2],
                cha_vergi4 = dto.Header.Taxes.Length <= 3 ? 0 : dto.Header.Taxes[3],
                cha_vergi5 = dto.Header.Taxes.Length <= 4 ? 0 : dto.Header.Taxes[4],
                cha_vergi6 = dto.Header.Taxes.Length <= 5 ? 0 : dto.Header.Taxes[5],
                cha_vergi7 = dto.Header.Taxes.Length <= 6 ? 0 : dto.Header.Taxes[6],
                cha_vergi8 = dto.Header.Taxes.Length <= 7 ? 0 : dto.Header.Taxes[7],
                cha_vergi9 = dto.Header.Taxes.Length <= 8 ? 0 : dto.Header.Taxes[8],
                cha_vergi10 = dto.Header.Taxes.Length <= 9 ? 0 : dto.Header.Taxes[9],
                cha_vergi11 = dto.Header.Taxes.Length <= 10 ? 0 : dto.Header.Taxes[10],
                cha_vergi12 = dto.Header.Taxes.Length <= 11 ? 0 : dto.Header.Taxes[11],
                cha_vergi13 = dto.Header.Taxes.Length <= 12 ? 0 : dto.Header.Taxes[12],
                cha_vergi14 = dto.Header.Taxes.Length <= 13 ? 0 : dto.Header.Taxes[13],
                cha_vergi15 = dto.Header.Taxes.Length <= 14 ? 0 : dto.Header.Taxes[14],
                cha_vergi16 = dto.Header.Taxes.Length <= 15 ? 0 : dto.Header.Taxes[15],
                cha_vergi17 = dto.Header.Taxes.Length <= 16 ? 0 : dto.Header.Taxes[16],
                cha_vergi18 = dto.Header.Taxes.Length <= 17 ? 0 : dto.Header.Taxes[17],
                cha_vergi19 = dto.Header.Taxes.Length <= 18 ? 0 : dto.Header.Taxes[18],
                cha_vergi20 = dto.Header.Taxes.Length <= 19 ? 0 : dto.Header.Taxes[19],
            };
            
            dto.Header.DocumentSortNo = SortNoIncrement(dto, context);
            entity.cha_evrakno_sira = dto.Header.DocumentSortNo;

            CurrentAccountTransaction_V16 addedEntity = _currentAccountTransactionDal.AddCallback(entity, context) ?? 
                                                        throw new BusinessException("Evrak kaydı gerçekleşmedi.");
            
            return new DocumentResponseModel(addedEntity.cha_evrakno_seri, addedEntity.cha_evrakno_sira, addedEntity.cha_Guid, true);
        }

        // A configured version other than V16 or V17 gets no row and throws.
        throw new BusinessException("Dorlaria Sürümü Hatalı");
    }

    private int SortNoIncrement(DocumentDto dto, DorlariaDbContext context)
    {
        // Both the account and stock document types are parsed from the type's settings, because
        // the non-depot case compares three tables.
        CariHareketEvrakTipi cariEvrakTipi = Enum.Parse<CariHareketEvrakTipi>($"{dto.DocumentType.HeaderDocumentType}");
        StokHareketEvrakTipi stokEvrakTipi = Enum.Parse<StokHareketEvrakTipi>($"{dto.DocumentType.DetailDocumentType}");


        // Any type whose Name contains "depo", in any letter case, is numbered only from stock
        // transactions of type DepoTransfer for this serial. The account and e-invoice tables are
        // not consulted in that case.
        if (dto.DocumentType.Name.Contains("depo", StringComparison.OrdinalIgnoreCase))
        {
            int lastOrderNumberForDepot = _stockTransactionDal.GetLastOrderNo(stokEvrakTipi, dto.Header.DocumentSerial, StokHareketTipi.DepoTransfer, context);
            
            return lastOrderNumberForDepot + 1;
        }
        
        // For other types the next number must exceed the highest number used in the account,
        // stock and e-invoice tables for this serial and document type. For example, 10, 12 and 11
        // give 13.
        int lastOrderNo = _currentAccountTransactionDal.GetLastOrderNo(cariEvrakTipi, dto.Header.DocumentSerial, context);
        int lastOrderNoForStock = _stockTransactionDal.GetLastOrderNo(stokEvrakTipi, dto.Header.DocumentSerial, context);
        int lastOrderNoForEInvoice = _eInvoiceProcessDal.GetLastOrderNo(cariEvrakTipi, dto.Header.DocumentSerial, context);
        int maxNumber = new[] { lastOrderNo, lastOrderNoForStock, lastOrderNoForEInvoice }.Max();

        return maxNumber + 1;
    }

    [SecuredOperation]
    [SerilogAspect(typeof(FileLogger))]
    public DocumentResponseModel ConfirmationInterDepotShippingReceipt(Guid id, string userName)
    {
        using DorlariaDbContext context = _dorlariaContextFactory.CreateDbContext();
        using AldaraDbContext aldaraDb = _aldaraContextFactory.CreateDbContext();
        
        // The user is read from Aldara and must exist and be active; their DorlariaUserNo is
        // stamped as last updater below.
        User user = _userDal.Get(x => x.UserName == userName, null, true, aldaraDb.Users);

        UserRules.UserShouldExistsAndActive(user);
        
        // Only a HareketFor depot transfer of kind AtikBirimFiyatliTransfer that is still in
        // transit (Yolda) matches. Delivered or other rows fall through to the existence rule.
        StockTransaction_V16? stockTransaction = _stockTransactionDal.Get(x => x.sth_Guid == id 
            && (int)x.sth_evraktip == (int)StokHareketEvrakTipi.HareketFor 
            && (int)x.sth_tip == (int)StokHareketTipi.DepoTransfer
            && (int)x.sth_cins == (int)StokHareketCinsi.AtikBirimFiyatliTransfer 
            && (int)x.sth_nakliyedurumu == (int)NakliyeDurumu.Yolda, null, true, context.StockTransactions);
        DocumentRules.DocumentShouldExists(stockTransaction);
        // A shipping receipt is written with the InDepotNo checked by
        // DepotTypeShouldBeShippingDepot as its entry depot and the header's ShippingDepotNo in
        // sth_nakliyedeposu. Swapping the two moves the latter into sth_giris_depo_no on delivery.
        int incomingWarehouseNumber = stockTransaction.sth_giris_depo_no;
        int shippingWarehouseNumber = stockTransaction.sth_nakliyedeposu;
        
        stockTransaction.sth_giris_depo_no = shippingWarehouseNumber;
        stockTransaction.sth_nakliyedeposu = incomingWarehouseNumber;
        // Status becomes TeslimEdildi, so the row no longer matches the Yolda filter above, and a
        // second confirmation of the same id fails the existence rule.
        stockTransaction.sth_nakliyedurumu = NakliyeDurumu.TeslimEdildi;
        stockTransaction.sth_lastup_date = DateTime.Now;
        stockTransaction.sth_lastup_user = user.DorlariaUserNo;
        
        // The update goes through a context created for this call only; no explicit transaction is
        // opened here.
        _stockTransactionDal.Update(stockTransaction, false, context);
        
        return new DocumentResponseModel(stockTransaction.sth_evrakno_seri, stockTransaction.sth_evrakno_sira,
            stockTransaction.sth_Guid, true);
    }

    [SecuredOperation]
    public EnumerableModel<InterDepotShippingReceiptsModel> GetInterDepotShippingReceiptsByOutDepotNo(
        InterDepotShippingReceiptsRequestModel model)
    {
        using DorlariaDbContext context = _dorlariaContextFactory.CreateDbContext();
        // Finds inter-depot transfer rows by their exit depot. With OnlyOnWay false every shipping
        // status is returned; with true only Yolda rows.
        IPaginate<InterDepotShippingReceiptsModel> result = _stockTransactionDal.GetPageListAutoMapper<InterDepotShippingReceiptsModel>(
            _mapper.ConfigurationProvider, x => (int)x.sth_tip == (int)StokHareketTipi.DepoTransfer
                                           && (int)x.sth_cins == (int)StokHareketCinsi.AtikBirimFiyatliTransfer
                                           && (int)x.sth_evraktip ==
                                           (int)StokHareketEvrakTipi.HareketFor
                                           && x.sth_cikis_depo_no == model.DepotNo &&
                                           (!model.OnlyOnWay || (int)x.sth_nakliyedurumu == (int)NakliyeDurumu.Yolda),
            null, null, model.Page, model.PageSize, 0, false, context.StockTransactions);
        return _mapper.Map<EnumerableModel<InterDepotShippingReceiptsModel>>(result);
    }

    [SecuredOperation]
    public EnumerableModel<InterDepotShippingReceiptsModel> GetInterDepotShippingReceiptsByInDepotNo(
        InterDepotShippingReceiptsRequestModel model)
    {
        using DorlariaDbContext context = _dorlariaContextFactory.CreateDbContext();

        // Matches either the entry depot or the shipping depot, because confirmation swaps them.
        // For example, a transfer still in transit can have the asked-for depot in
        // sth_nakliyedeposu and a delivered one in sth_giris_depo_no.
        IPaginate<InterDepotShippingReceiptsModel> result = _stockTransactionDal.GetPageListAutoMapper<InterDepotShippingReceiptsModel>(
            _mapper.ConfigurationProvider,
            x => (int)x.sth_tip == (int)StokHareketTipi.DepoTransfer &&
                 (int)x.sth_cins == (int)StokHareketCinsi.AtikBirimFiyatliTransfer &&
                 (int)x.sth_evraktip == (int)StokHareketEvrakTipi.HareketFor &&
                 (x.sth_giris_depo_no == model.DepotNo || x.sth_nakliyedeposu == model.DepotNo) &&
                 (!model.OnlyOnWay ||
                  (int)x.sth_nakliyedurumu == (int)NakliyeDurumu.Yolda ||
                  (int)x.sth_nakliyedurumu == (int)NakliyeDurumu.TeslimEdildi) &&
                 x.sth_tarih >= (model.StartDate == DateTime.MinValue ? DateTime.MinValue : model.StartDate) &&
                 x.sth_tarih <= (model.EndDate == DateTime.MinValue ? DateTime.MaxValue : model.EndDate)
            , query => query.OrderByDescending(x => x.sth_evrakno_sira), null, model.Page, model.PageSize,
            0, false, context.StockTransactions);
        return _mapper.Map<EnumerableModel<InterDepotShippingReceiptsModel>>(result);
    }

    [SecuredOperation]
    public IEnumerable<InterDepotShippingReceiptsHeaderModel> GetInterDepotShippingReceiptVirtualTables(InterDepotShippingReceiptsRequestModel model)
    {
        // Staging detail rows are limited to the requested entry depot and materialized, because
        // they are scanned once per header below.
        var stockTransactions = _interDepot.GetList()
            .Where(x => x.sth_giris_depo_no == model.DepotNo).ToList();

        // Keeps headers whose EvrakNoSira is 0. AddStockTransaction creates staging headers
        // without setting EvrakNoSira.
        var headers = _interDepotHeader.GetList().Where(x => x.EvrakNoSira == 0).ToList();


        var headersWithTransactions = new List<InterDepotShippingReceiptVirtualTableHeader>();
        // A header is kept only if at least one staging row of this depot has its EvrakID in
        // Fk_EvrakId, so headers whose rows all belong to other depots are dropped.
        foreach (var header in headers)
        {
            bool containByStockTransactions = false;
            foreach (var st in stockTransactions)
            {
                if (header.EvrakID == st.Fk_EvrakId)
                {
                    containByStockTransactions = true;
                    break;
                }
            }

            if (containByStockTransactions == true)
            {
                headersWithTransactions.Add(header);
            }
        }


        // Each kept header gets its matching rows as details. UnitPrice is amount divided by
        // quantity: sth_tutar 50 with sth_miktar 4 gives 12.5.
        return headersWithTransactions.Select(header => new InterDepotShippingReceiptsHeaderModel
        {
            EvrakID = header.EvrakID,

            BelgeTarihi = header.BelgeTarihi,
            CreateDate = header.CreateDate,
            EvrakNoSeri = header.EvrakNoSeri,
            EvrakNoSira = header.EvrakNoSira,
            Meblag = header.Meblag,

            Details = stockTransactions
                .Where(st => st.Fk_EvrakId == header.EvrakID)
                .Select(st => new InterDepotShippingReceiptsModel
                {
                    DorlariaGuid = st.sth_Guid,

                    StockCode = st.sth_stok_kod,
                    Date = st.sth_tarih,
                    Quantity = st.sth_miktar,
                    Quantity2 = st.sth_miktar2,
                    UnitPntr = st.sth_birim_pntr,
                    UnitPrice = st.sth_tutar / st.sth_miktar,
                    Amount = st.sth_tutar,
                    Description = st.sth_aciklama,

                    DocumentNumberSerial = st.sth_evrakno_seri,
                    DocumentNumberOrder = st.sth_evrakno_sira,

                    SenderDepotNo = st.sth_cikis_depo_no,
                    ShippingStatus = (byte)st.sth_nakliyedurumu,
                })
                .ToList(),
        });
    }

    [SecuredOperation]
    public DocumentResponseModel SenderInterDepotShippingReceipt(List<Guid> id)
    {
        // A null or empty id list throws BusinessException before any database access.
        if (id == null || id.Count == 0)
            throw new BusinessException("Gönderilecek kayıt ID listesi boş olamaz.");

        // Only staging rows whose sth_Guid is in the list are sent; ids with no staging row are
        // ignored.
        var interDepotRecords = _interDepot.GetList().Where(x => id.Contains(x.sth_Guid)).ToList();

        if (interDepotRecords.Count == 0)
            throw new KeyNotFoundException("Gönderilen ID listesinde geçerli kayıt bulunamadı.");

        // The first record supplies the serial, the shipping depot and the staging header id used
        // for every row and for the delete below, so all ids are expected to belong to one staging
        // document.
        var first = interDepotRecords.First();
        var evrakNoSeri = first.sth_evrakno_seri;

        // One new sort number is read for the whole batch, from the highest stock-transaction
        // number of that serial across all document types.
        var nextSortNo = GetNextSortNoStockTransaction(evrakNoSeri);

        using DorlariaDbContext context = _dorlariaContextFactory.CreateDbContext();
        using AldaraDbContext aldaraDb = _aldaraContextFactory.CreateDbContext();

        int localIndex = 0;
        foreach (var interDepotRecord in interDepotRecords)
        {
            // localIndex goes up before use, so line numbers start at 1. It also goes up for rows
            // that are skipped as already present, which leaves gaps in sth_satirno.
            localIndex++;

            // A staging row whose guid already exists as a stock transaction is left as stored, so
            // resending the same ids does not insert duplicates.
            var stockTransaction = _stockTransactionDal.Get(x => x.sth_Guid == interDepotRecord.sth_Guid, null, true, context.StockTransactions);
            if (stockTransaction != null)
            {
                //Zaten Varsa
            }
            else
            {
                // The copy keeps the staging row's values but sets HareketFor, the new serial and
                // sort number, and the 1-based line number. It clears the account and salesperson
                // codes, takes the shipping depot from the first record and sets status Yolda,
                // which is what the confirmation query looks for.
                StockTransaction_V16 newStockTransaction = new StockTransaction_V16
                {
                    sth_Guid = interDepotRecord.sth_Guid,
                    sth_create_date = interDepotRecord.sth_create_date,
                    sth_create_user = interDepotRecord.sth_create_user,
                    sth_lastup_date = interDepotRecord.sth_lastup_date,
                    sth_lastup_user = interDepotRecord.sth_lastup_user,
                    sth_firmano = interDepotRecord.sth_firmano,
                    sth_subeno = interDepotRecord.sth_subeno,
                    sth_tarih = interDepotRecord.sth_tarih,
                    sth_tip = interDepotRecord.sth_tip,
                    sth_cins = interDepotRecord.sth_cins,
                    sth_normal_iade = interDepotRecord.sth_normal_iade,
                    sth_evraktip = StokHareketEvrakTipi.HareketFor,
                    sth_evrakno_seri = evrakNoSeri,
                    sth_evrakno_sira = nextSortNo,
                    sth_satirno = localIndex,
                    sth_belge_no = interDepotRecord.sth_belge_no,
                    sth_belge_tarih = interDepotRecord.sth_belge_tarih,
                    sth_stok_kod = interDepotRecord.sth_stok_kod,
                    sth_pos_satis = interDepotRecord.sth_pos_satis,
                    sth_cari_kodu = string.Empty,
                    sth_isemri_gider_kodu = interDepotRecord.sth_isemri_gider_kodu,
                    sth_plasiyer_kodu = string.Empty,
                    sth_alt_doviz_kuru = interDepotRecord.sth_alt_doviz_kuru,
                    sth_miktar = interDepotRecord.sth_miktar,
                    sth_miktar2 = interDepotRecord.sth_miktar2,
                    sth_birim_pntr = interDepotRecord.sth_birim_pntr,
                    sth_tutar = interDepotRecord.sth_tutar,
                    sth_iskonto1 = interDepotRecord.sth_iskonto1,
                    sth_iskonto2 = interDepotRecord.sth_iskonto2,
                    sth_iskonto3 = interDepotRecord.sth_iskonto3,
                    sth_iskonto4 = interDepotRecord.sth_iskonto4,
                    sth_iskonto5 = interDepotRecord.sth_iskonto5,
                    sth_iskonto6 = interDepotRecord.sth_iskonto6,
                    sth_masraf1 = interDepotRecord.sth_masraf1,
                    sth_masraf2 = interDepotRecord.sth_masraf2,
                    sth_masraf3 = interDepotRecord.sth_masraf3,
                    sth_masraf4 = interDepotRecord.sth_masraf4,
                    sth_vergi_pntr = interDepotRecord.sth_vergi_pntr,
                    sth_vergi = interDepotRecord.sth_vergi,
                    sth_fiyat_liste_no = interDepotRecord.sth_fiyat_liste_no,
                    sth_odeme_op = interDepotRecord.sth_odeme_op,
                    sth_aciklama = interDepotRecord.sth_aciklama,
                    sth_fat_uid = interDepotRecord.sth_fat_uid,
                    sth_giris_depo_no = interDepotRecord.sth_giris_depo_no,
                    sth_cikis_depo_no = interDepotRecord.sth_cikis_depo_no,
                    sth_malkbl_sevk_tarihi = interDepotRecord.sth_malkbl_sevk_tarihi,
                    sth_cari_srm_merkezi = interDepotRecord.sth_cari_srm_merkezi,
                    sth_stok_srm_merkezi = interDepotRecord.sth_stok_srm_merkezi,
                    sth_disticaret_turu = interDepotRecord.sth_disticaret_turu,
                    sth_maliyet_ana = interDepotRecord.sth_maliyet_ana,
                    sth_maliyet_alternatif = interDepotRecord.sth_maliyet_alternatif,
                    sth_maliyet_orjinal = interDepotRecord.sth_maliyet_orjinal,
                    sth_satis_fiyat_doviz_kuru = interDepotRecord.sth_satis_fiyat_doviz_kuru,
                    sth_nakliyedeposu = first.sth_nakliyedeposu,
                    sth_nakliyedurumu = NakliyeDurumu.Yolda
                };

                // The rows go through this call's own Dorlaria context with no explicit
                // transaction. A null result throws before the staging tables are cleared.
                if (_stockTransactionDal.AddCallback(newStockTransaction, context) == null)
                    throw new BusinessException("Evrak kaydı gerçekleşmedi.");
            }
        }


        // The staging tables live in the Aldara database, so deleting them needs the Aldara
        // connection string rather than the Dorlaria one.
        var connectionString = _configuration.GetConnectionString("AldaraConnectionString");

        SqlConnection sqlConnection = new SqlConnection(connectionString);

        try
        {
            sqlConnection.Open();
            SqlCommand command = new SqlCommand();
            command.Connection = sqlConnection;
            // Deletes every staging row and the header for the first record's Fk_EvrakId. This
            // includes rows of that document whose ids were not in the list.
            command.Parameters.AddWithValue("@EvrakID", first.Fk_EvrakId);
            command.CommandText = $@" 
           DELETE FROM InterDepotShippingReceiptVirtualTable WHERE Fk_EvrakId=@EvrakID;
           DELETE FROM InterDepotShippingReceiptVirtualTableHeader WHERE EvrakID=@EvrakID;
         ";

            command.ExecuteNonQuery();

            // The response carries the serial and sort number assigned to the copied rows, with an
            // empty guid because no single header row exists.
            return new DocumentResponseModel(evrakNoSeri, nextSortNo, Guid.Empty, true);
        }
        finally
        {
            // The connection is disposed in finally, so it is released whether the delete succeeds
            // or throws.
            sqlConnection.Dispose();
        }
    }

    private int GetNextSortNoStockTransaction(string documentSerial)
    {
        string connectionString = _configuration.GetConnectionString("DorlariaConnectionString");
        using var conn = new SqlConnection(connectionString);
        conn.Open();
        // Highest sort number plus one across every stock transaction with this serial. For
        // example, rows numbered 3 and 8 give 9, and an unused serial gives 1.
        string query = @"
            SELECT ISNULL(MAX(sth_evrakno_sira), 0) + 1 AS NextSortNo
            FROM STOK_HAREKETLERI
            WHERE sth_evrakno_seri = @DocumentSerial";
                   
        using var cmd = new SqlCommand(query, conn);
        cmd.Parameters.AddWithValue("@DocumentSerial", documentSerial);

        object? result = cmd.ExecuteScalar();
        return result != null ? Convert.ToInt32(result) : 1;
    }

    private DocumentResponseModel AddStockTransaction(DocumentDto dto, Guid dorlariaId, DorlariaDbContext context, AldaraDbContext aldaraDb)
    {
        // A stock document with no lines throws BusinessException before any staging header or row
        // is created.
        if (dto.Header.Details.Count == 0) throw new BusinessException("Evrak detayı bulunamadı.");

        // Stays 0 unless a staging header is created below. It becomes the Fk_EvrakId on each
        // staging detail row.
        int documentHeaderId = 0;
        DocumentRules.TypesShouldBeValidForDetail(dto.DocumentType);

        // Transfer and shipping receipts with the same in and out depot are rejected before any
        // row is built.
        if (dto.DocumentType.Id is DorlariaDocumentTypes.InterDepotTransferReceipt or DorlariaDocumentTypes.InterDepotShippingReceipt)
        {
            if (dto.Header.InDepotNo == dto.Header.OutDepotNo)
                throw new BusinessException("Transfer ve Nakliye fisinde depolar ayni olamaz");
        }

        // With inter-depot shipment checking on, a transfer receipt is staged in Aldara instead of
        // being written to stock transactions. One header is added first, and its EvrakID is read
        // back from the entity after Add.
        if (AppOptions.DepolarArasiSevkiyatKontrol && dto.DocumentType.Id == DorlariaDocumentTypes.InterDepotTransferReceipt)
        {
            InterDepotShippingReceiptVirtualTableHeader interDepotShippingReceiptVirtualTableHeader = new()
            {
                BelgeTarihi = dto.Header.Date,
                EvrakNoSeri = dto.Header.DocumentSerial,
                Meblag = dto.Header.Amount,
                CreateDate = DateTime.Now
            };
            
            this._interDepotHeader.Add(interDepotShippingReceiptVirtualTableHeader, aldaraDb);
            documentHeaderId = interDepotShippingReceiptVirtualTableHeader.EvrakID;
        }

        // Lines are reordered by LineNo and the sorted list replaces the header's list. The direct
        // branches write LineNo as sth_satirno, while the staging branch writes the sorted
        // position i.
        dto.Header.Details = dto.Header.Details.OrderBy(x => x.LineNo).ToList();

        for (int i = 0; i < dto.Header.Details.Count; i++)
        {
            AddDocumentDetailModel detail = dto.Header.Details[i];

            // A line whose DorlariaGuid already exists as a stock transaction ends the method and
            // returns that stored row's serial and sort number. Lines handled earlier in this call
            // stay added.
            bool detailExist = _stockTransactionDal.IsExists(x => x.sth_Guid == detail.DorlariaGuid, false, context.StockTransactions);
            if (detailExist)
            {
                StockTransaction_V16? stockTransaction =
                    this._stockTransactionDal.GetList(x => x.sth_Guid == detail.DorlariaGuid, null, null, true, context.StockTransactions)
                        .FirstOrDefault();
                if (stockTransaction is not null)
                {
                    return new DocumentResponseModel
                    {
                        DorlariaGuid = stockTransaction.sth_Guid,
                        DocumentSerial = stockTransaction.sth_evrakno_seri,
                        DocumentOrder = stockTransaction.sth_evrakno_sira
                    };
                }
            }

            if ((AppOptions.DepolarArasiSevkiyatKontrol == true) &&
                (dto.DocumentType.Id == DorlariaDocumentTypes.InterDepotTransferReceipt))
            {
                DocumentRules.SourceAndDestinationDepotShouldBeDifferent(dto.Header);
                // The line amount is recomputed from the last entry cost before tax, as of now,
                // for any depot, replacing what the client sent. For example, a cost of 12.5 and a
                // quantity of 4 give an amount of 50.
                var lastEntryCost = _priceService.GetLastEntryCostWithTracking(new LastEntryCostRequestModel
                {
                    StockCode = detail.StockCode,
                    Date = DateTime.Now,
                    TaxIncluded = false,
                    DepotNo = 0,
                    PurchaseCondition = 0,
                    InvoiceDependency = false
                });
                detail.Amount = lastEntryCost * detail.Quantity;

                // The staging row carries the same values a direct transfer line would get, but no
                // sort number; SenderInterDepotShippingReceipt assigns that later. Alternative
                // cost is amount over the USD rate rounded to 4 places: 50 / 32.5 gives 1.5385.
                InterDepotShippingReceiptVirtualTable interDepotRecord = new InterDepotShippingReceiptVirtualTable
                {
                    Fk_EvrakId = documentHeaderId,

                    sth_create_date = DateTime.Now,
                    sth_create_user = dto.User.DorlariaUserNo,
                    sth_lastup_date = DateTime.Now,
                    sth_lastup_user = dto.User.DorlariaUserNo,
                    sth_firmano = dto.Company.OrderNo,
                    sth_subeno = dto.Branch.BranchNo,
                    sth_tarih = dto.Header.Date.Date,
                    sth_tip = Enum.Parse<StokHareketTipi>($"{dto.DocumentType.DetailType}"),
                    sth_cins = Enum.Parse<StokHareketCinsi>($"{dto.DocumentType.DetailKind}"),
                    sth_normal_iade = dto.DocumentType.IsReturn ? NormalIade.Iade : NormalIade.Normal,
                    sth_evraktip = Enum.Parse<StokHareketEvrakTipi>($"{dto.DocumentType.DetailDocumentType}"),
                    sth_evrakno_seri = dto.Header.DocumentSerial,
                    sth_satirno = i,
                    sth_belge_no = dto.Header.CustomDocumentNo.EmptyOrTrim(),
                    sth_belge_tarih = dto.Header.CustomDocumentDate.Date == dto.Header.Date.Date ? dto.Header.Date.Date : dto.Header.CustomDocumentDate.Date,
                    sth_stok_kod = detail.StockCode,
                    sth_pos_satis = dto.DocumentType.Id is DorlariaDocumentTypes.OpenPosSalesInvoice or DorlariaDocumentTypes.ClosedPosSalesInvoice ? (byte)1 : (byte)0,
                    sth_isemri_gider_kodu = detail.WorkOrderCode,
                    sth_alt_doviz_kuru = dto.ExchangeRateForUsd,
                    sth_miktar = detail.Quantity,
                    sth_miktar2 = detail.Quantity2,
                    sth_birim_pntr = detail.UnitPntr,
                    sth_tutar = detail.Amount,
                    sth_iskonto1 = detail.Discounts[0],
                    sth_iskonto2 = detail.Discounts[1],
                    sth_iskonto3 = detail.Discounts[2],
                    sth_iskonto4 = detail.Discounts[3],
                    sth_iskonto5 = detail.Discounts[4],
                    sth_iskonto6 = detail.Discounts[5],
                    sth_masraf1 = detail.Expenses[0],
                    sth_masraf2 = detail.Expenses[1],
                    sth_masraf3 = detail.Expenses[2],
                    sth_masraf4 = detail.Expenses[3],
                    sth_vergi_pntr = detail.TaxPntr,
                    sth_vergi = detail.Tax,
                    sth_fiyat_liste_no = detail.PriceListNo,
                    sth_odeme_op = dto.Header.PaymentDue > 0 ? -dto.Header.PaymentDue : 0,
                    sth_aciklama = "",
                    sth_fat_uid = dorlariaId,
                    sth_giris_depo_no = dto.Header.InDepotNo,
                    sth_cikis_depo_no = dto.Header.OutDepotNo,
                    sth_nakliyedeposu = dto.Header.ShippingDepotNo,
                    sth_malkbl_sevk_tarihi =
                        dto.Header.ShippingDate == DorlariaStatic.MinDate
                            ? dto.Header.Date.Date
                            : dto.Header.ShippingDate.Date,
                    sth_cari_srm_merkezi = dto.Header.ResponsibilityCenterCode,
                    sth_stok_srm_merkezi = detail.ResponsibilityCenterCode,
                    sth_disticaret_turu = dto.DocumentType.TradeType,
                    sth_cari_kodu = string.Empty,
                    sth_plasiyer_kodu = string.Empty,
                    sth_maliyet_ana = detail.Amount,
                    sth_maliyet_alternatif = Math.Round(detail.Amount / dto.ExchangeRateForUsd, 4),
                    sth_maliyet_orjinal = detail.Amount,
                    sth_satis_fiyat_doviz_kuru = 0,
                };
                
                // Added to the Aldara context, so this row is not covered by the Dorlaria
                // transaction that AddDocument commits or rolls back.
                this._interDepot.Add(interDepotRecord, aldaraDb);
            }
            else
            {
                if (DorlariaStatic.Version == DorlariaVersions.V16)
                {
                    

                    // Direct stock line. Missing discount and expense slots default to 0, and a
                    // positive PaymentDue is stored negated in sth_odeme_op (30 becomes -30). POS
                    // sales types set sth_pos_satis to 1, and an unset shipping date (MinDate)
                    // falls back to the document date.
                    StockTransaction_V16 stockTransaction = new()
                    {
                        sth_Guid = detail.DorlariaGuid,
                        sth_create_date = DateTime.Now,
                        sth_create_user = dto.User.DorlariaUserNo,
                        sth_lastup_date = DateTime.Now,
                        sth_lastup_user = dto.User.DorlariaUserNo,
                        sth_firmano = dto.Company.OrderNo,
                        sth_subeno = dto.Branch.BranchNo,
                        sth_tarih = dto.Header.Date.Date,
                        sth_tip = Enum.Parse<StokHareketTipi>($"{dto.DocumentType.DetailType}"),
                        sth_cins = Enum.Parse<StokHareketCinsi>($"{dto.DocumentType.DetailKind}"),
                        sth_normal_iade = dto.DocumentType.IsReturn ? NormalIade.Iade : NormalIade.Normal,
                        sth_evraktip = Enum.Parse<StokHareketEvrakTipi>($"{dto.DocumentType.DetailDocumentType}"),
                        sth_evrakno_seri = dto.Header.DocumentSerial,
                        sth_satirno = detail.LineNo,
                        sth_belge_no = dto.Header.CustomDocumentNo.EmptyOrTrim(),
                        sth_belge_tarih = dto.Header.CustomDocumentDate.Date == dto.Header.Date.Date ? dto.Header.Date.Date : dto.Header.CustomDocumentDate.Date,
                        sth_stok_kod = detail.StockCode,
                        sth_pos_satis = dto.DocumentType.Id is DorlariaDocumentTypes.OpenPosSalesInvoice or DorlariaDocumentTypes.ClosedPosSalesInvoice ? (byte)1 : (byte)0,
                        sth_cari_kodu = dto.Header.CurrentAccountCode.EmptyOrTrim(),
                        sth_isemri_gider_kodu = detail.WorkOrderCode,
                        sth_plasiyer_kodu = dto.User.DorlariaCurrentCode,
                        sth_alt_doviz_kuru = dto.ExchangeRateForUsd,
                        sth_miktar = detail.Quantity,
                        sth_miktar2 = detail.Quantity2,
                        sth_birim_pntr = detail.UnitPntr,
                        sth_tutar = detail.Amount,
                        sth_iskonto1 = detail.Discounts.Length > 0 ? detail.Discounts[0] : 0,
                        sth_iskonto2 = detail.Discounts.Length > 1 ? detail.Discounts[1] : 0,
                        sth_iskonto3 = detail.Discounts.Length > 2 ? detail.Discounts[2] : 0,
                        sth_iskonto4 = detail.Discounts.Length > 3 ? detail.Discounts[3] : 0,
                        sth_iskonto5 = detail.Discounts.Length > 4 ? detail.Discounts[4] : 0,
                        sth_iskonto6 = detail.Discounts.Length > 5 ? detail.Discounts[5] : 0,
                        sth_masraf1 = detail.Expenses.Length > 0 ? detail.Expenses[0] : 0,
                        sth_masraf2 = detail.Expenses.Length > 1 ? detail.Expenses[1] : 0,
                        sth_masraf3 = detail.Expenses.Length > 2 ? detail.Expenses[2] : 0,
                        sth_masraf4 = detail.Expenses.Length > 3 ? detail.Expenses[3] : 0,
                        sth_vergi_pntr = detail.TaxPntr,
                        sth_vergi = detail.Tax,
                        sth_fiyat_liste_no = detail.PriceListNo,
                        sth_odeme_op = dto.Header.PaymentDue > 0 ? -dto.Header.PaymentDue : 0,
                        sth_aciklama = "",
                        sth_fat_uid = dorlariaId,
                        sth_giris_depo_no = dto.Header.InDepotNo,
                        sth_cikis_depo_no = dto.Header.OutDepotNo,
                        sth_malkbl_sevk_tarihi = dto.Header.ShippingDate == DorlariaStatic.MinDate ? dto.Header.Date.Date : dto.Header.ShippingDate.Date,
                        sth_cari_srm_merkezi = dto.Header.ResponsibilityCenterCode,
                        sth_stok_srm_merkezi = detail.ResponsibilityCenterCode,
                        sth_disticaret_turu = dto.DocumentType.TradeType,
                    };
                    
                    // Transfer and shipping lines carry no account or salesperson code. Their
                    // three cost fields take the line amount, with the alternative cost in USD
                    // rounded to 4 places as in the staging row.
                    if (dto.DocumentType.Id is DorlariaDocumentTypes.InterDepotTransferReceipt or DorlariaDocumentTypes.InterDepotShippingReceipt)
                    {
                        stockTransaction.sth_cari_kodu = string.Empty;
                        stockTransaction.sth_plasiyer_kodu = string.Empty;
                        stockTransaction.sth_maliyet_ana = stockTransaction.sth_tutar;
                        stockTransaction.sth_maliyet_alternatif = Math.Round(detail.Amount / dto.ExchangeRateForUsd, 4);
                        stockTransaction.sth_maliyet_orjinal = stockTransaction.sth_tutar;
                        stockTransaction.sth_satis_fiyat_doviz_kuru = 0;
                    }
                    // A shipping receipt requires its in-depot to pass the shipping-depot rule,
                    // records the header's ShippingDepotNo and starts in Yolda status for the
                    // confirmation flow.
                    if (dto.DocumentType.Id == DorlariaDocumentTypes.InterDepotShippingReceipt)
                    {
                        _documentRules.DepotTypeShouldBeShippingDepot(dto.Header.InDepotNo);
                        stockTransaction.sth_nakliyedeposu = dto.Header.ShippingDepotNo;
                        stockTransaction.sth_nakliyedurumu = NakliyeDurumu.Yolda;
                    }
                    // A line tied to an order must find that order with quantity still remaining.
                    // The line quantity is added to delivered quantity: 3 delivered plus a line of
                    // 2 gives 5.
                    if (detail.OrderGuid != Guid.Empty)
                    {
                        Order_V16?
                            orderTransaction = this._orderDal.Get(x => x.sip_Guid == detail.OrderGuid, null, true, context.Orders);
                        OrderRules.OrderShouldExists(orderTransaction);
                        OrderRules.OrderRemainingQuantityShouldBeGreaterThanZero(orderTransaction);
                        orderTransaction.sip_lastup_date = DateTime.Now;
                        orderTransaction.sip_lastup_user = dto.User.DorlariaUserNo;
                        orderTransaction.sip_teslim_miktar += detail.Quantity;
                        this._orderDal.Update(orderTransaction);
                    }
                    
                    // The number is computed only while the header has none. When the combined
                    // path has already numbered the account header, all lines reuse that number.
                    if (dto.Header.DocumentSortNo <= 0)
                        dto.Header.DocumentSortNo = SortNoIncrement(dto, context);

                    stockTransaction.sth_evrakno_sira =  dto.Header.DocumentSortNo;
                    // A null result from AddCallback throws, which makes AddDocument roll back
                    // every line and order update made so far.
                    if (_stockTransactionDal.AddCallback(stockTransaction, context) == null)
                        throw new BusinessException("Evrak kaydı gerçekleşmedi.");
                }
                else if (DorlariaStatic.Version == DorlariaVersions.V17)
                {
                    SalePriceStockModel salePriceStockModel = this._priceService.GetSalePriceByStockCode(
                        new SalePriceStockRequestModel
                        {
                            DepotNo = dto.Header.OutDepotNo,
                            StockCode = detail.StockCode,
                            ListNo = detail.PriceListNo
                        });

                    // Same mapping as the V16 branch, plus sth_birimfiyat taken from the detail's
                    // UnitPrice; the follow-up steps below are repeated unchanged.
                    StockTransaction_V16 stockTransaction = new()
                    {
                        sth_Guid = detail.DorlariaGuid,
                        sth_create_date = DateTime.Now,
                        sth_create_user = dto.User.DorlariaUserNo,
                        sth_lastup_date = DateTime.Now,
                        sth_lastup_user = dto.User.DorlariaUserNo,
                        sth_firmano = dto.Company.OrderNo,
                        sth_subeno = dto.Branch.BranchNo,
                        sth_tarih = dto.Header.Date.Date,
                        sth_tip = Enum.Parse<StokHareketTipi>($"{dto.DocumentType.DetailType}"),
                        sth_cins = Enum.Parse<StokHareketCinsi>($"{dto.DocumentType.DetailKind}"),
                        sth_normal_iade = dto.DocumentType.IsReturn ? NormalIade.Iade : NormalIade.Normal,
                        sth_evraktip = Enum.Parse<StokHareketEvrakTipi>($"{dto.DocumentType.DetailDocumentType}"),
                        sth_evrakno_seri = dto.Header.DocumentSerial,
                        sth_satirno = detail.LineNo,
                        sth_belge_no = dto.Header.CustomDocumentNo.EmptyOrTrim(),
                        sth_belge_tarih = dto.Header.CustomDocumentDate.Date == dto.Header.Date.Date ? dto.Header.Date.Date : dto.Header.CustomDocumentDate.Date,
                        sth_stok_kod = detail.StockCode,
                        sth_pos_satis = dto.DocumentType.Id is DorlariaDocumentTypes.OpenPosSalesInvoice or DorlariaDocumentTypes.ClosedPosSalesInvoice ? (byte)1 : (byte)0,
                        sth_cari_kodu = dto.Header.CurrentAccountCode.EmptyOrTrim(),
                        sth_isemri_gider_kodu = detail.WorkOrderCode,
                        sth_plasiyer_kodu = dto.User.DorlariaCurrentCode,
                        sth_alt_doviz_kuru = dto.ExchangeRateForUsd,
                        sth_miktar = detail.Quantity,
                        sth_miktar2 = detail.Quantity2,
                        sth_birim_pntr = detail.UnitPntr,
                        sth_tutar = detail.Amount,
                        sth_birimfiyat = detail.UnitPrice,
                        sth_iskonto1 = detail.Discounts.Length > 0 ? detail.Discounts[0] : 0,
                        sth_iskonto2 = detail.Discounts.Length > 1 ? detail.Discounts[1] : 0,
                        sth_iskonto3 = detail.Discounts.Length > 2 ? detail.Discounts[2] : 0,
                        sth_iskonto4 = detail.Discounts.Length > 3 ? detail.Discounts[3] : 0,
                        sth_iskonto5 = detail.Discounts.Length > 4 ? detail.Discounts[4] : 0,
                        sth_iskonto6 = detail.Discounts.Length > 5 ? detail.Discounts[5] : 0,
                        sth_masraf1 = detail.Expenses.Length > 0 ? detail.Expenses[0] : 0,
                        sth_masraf2 = detail.Expenses.Length > 1 ? detail.Expenses[1] : 0,
                        sth_masraf3 = detail.Expenses.Length > 2 ? detail.Expenses[2] : 0,
                        sth_masraf4 = detail.Expenses.Length > 3 ? detail.Expenses[3] : 0,
                        sth_vergi_pntr = detail.TaxPntr,
                        sth_vergi = detail.Tax,
                        sth_fiyat_liste_no = detail.PriceListNo,
                        sth_odeme_op = dto.Header.PaymentDue > 0 ? -dto.Header.PaymentDue : 0,
                        sth_aciklama = "",
                        sth_fat_uid = dorlariaId,
                        sth_giris_depo_no = dto.Header.InDepotNo,
                        sth_cikis_depo_no = dto.Header.OutDepotNo,
                        sth_malkbl_sevk_tarihi = dto.Header.ShippingDate == DorlariaStatic.MinDate ? dto.Header.Date.Date : dto.Header.ShippingDate.Date,
                        sth_cari_srm_merkezi = dto.Header.ResponsibilityCenterCode,
                        sth_stok_srm_merkezi = detail.ResponsibilityCenterCode,
                        sth_disticaret_turu = dto.DocumentType.TradeType,
                    };
                    
                    
                    if (dto.DocumentType.Id is DorlariaDocumentTypes.InterDepotTransferReceipt or DorlariaDocumentTypes.InterDepotShippingReceipt)
                    {
                        stockTransaction.sth_cari_kodu = string.Empty;
                        stockTransaction.sth_plasiyer_kodu = string.Empty;
                        stockTransaction.sth_maliyet_ana = stockTransaction.sth_tutar;
                        stockTransaction.sth_maliyet_alternatif = Math.Round(detail.Amount / dto.ExchangeRateForUsd, 4);
                        stockTransaction.sth_maliyet_orjinal = stockTransaction.sth_tutar;
                        stockTransaction.sth_satis_fiyat_doviz_kuru = 0;
                    }
                    if (dto.DocumentType.Id == DorlariaDocumentTypes.InterDepotShippingReceipt)
                    {
                        _documentRules.DepotTypeShouldBeShippingDepot(dto.Header.InDepotNo);
                        stockTransaction.sth_nakliyedeposu = dto.Header.ShippingDepotNo;
                        stockTransaction.sth_nakliyedurumu = NakliyeDurumu.Yolda;
                    }
                    if (detail.OrderGuid != Guid.Empty)
                    {
                        Order_V16?
                            orderTransaction = this._orderDal.Get(x => x.sip_Guid == detail.OrderGuid, null, true, context.Orders);
                        OrderRules.OrderShouldExists(orderTransaction);
                        OrderRules.OrderRemainingQuantityShouldBeGreaterThanZero(orderTransaction);
                        orderTransaction.sip_lastup_date = DateTime.Now;
                        orderTransaction.sip_lastup_user = dto.User.DorlariaUserNo;
                        orderTransaction.sip_teslim_miktar += detail.Quantity;
                        this._orderDal.Update(orderTransaction);
                    }
                    if (dto.Header.DocumentSortNo <= 0)
                        dto.Header.DocumentSortNo = SortNoIncrement(dto, context);

                    stockTransaction.sth_evrakno_sira = dto.Header.DocumentSortNo;
                    if (_stockTransactionDal.AddCallback(stockTransaction, context) == null)
                        throw new BusinessException("Evrak kaydı gerçekleşmedi.");
                }
            }
        }

        // In the staging branch no sort number is assigned here, so the header's value is returned
        // as the client sent it.
        return new DocumentResponseModel(dto.Header.DocumentSerial, dto.Header.DocumentSortNo, Guid.Empty, true);
    }

    private DocumentResponseModel AddEtiketBasimFisi(DocumentDto dto, DorlariaDbContext context)
    {
        // A label-print document with no lines throws BusinessException before any connection is
        // opened.
        if (dto.Header.Details.Count == 0) throw new BusinessException("Evrak detayı bulunamadı.");

        // Uses its own SqlConnection rather than the passed context, so these inserts run outside
        // the EF transaction that AddDocument commits or rolls back.
        string connectionString = _configuration.GetConnectionString("DorlariaConnectionString");
        using var conn = new SqlConnection(connectionString);

        conn.Open();

        string sql = string.Empty;

        using var cmd = new SqlCommand(sql, conn);

        // The next label number is the highest Etkb_evrakno_sira for this serial plus one; this
        // replaces any sort number the client sent.
        cmd.CommandText = "SELECT ISNULL(MAX(Etkb_evrakno_sira),0) + 1 FROM ETIKETBAS WHERE Etkb_evrakno_seri=@DocumentSerial";
        cmd.Parameters.AddWithValue("@DocumentSerial", dto.Header.DocumentSerial);
        dto.Header.DocumentSortNo = (int)cmd.ExecuteScalar();

        // Parameters shared by every row are added once. The command's parameter collection is
        // reused for the batch after the numbering query has run with it.
        cmd.Parameters.AddWithValue("@DocumentSortNo", dto.Header.DocumentSortNo);
        cmd.Parameters.AddWithValue("@DorlariaUserNo", dto.User.DorlariaUserNo);
        cmd.Parameters.AddWithValue("@EvrakTarihi", DateTime.Today);
        cmd.Parameters.AddWithValue("@Etkb_EtiketTip", 1);
        cmd.Parameters.AddWithValue("@Etkb_BasimTipi", 0);
        cmd.Parameters.AddWithValue("@Etkb_BasimAdet", 1);
        cmd.Parameters.AddWithValue("@Etkb_DepoNo", dto.Header.InDepotNo);
        cmd.Parameters.AddWithValue("@Etkb_BasilacakMiktar", 1);

        // Builds one INSERT per line into a single batch. Stock code and barcode get
        // index-suffixed parameters, for example @Etkb_StokKodu0 and @Etkb_Barkodu0 for the first
        // line, so each row binds its own values.
        for (int i = 0; i < dto.Header.Details.Count; i++)
        {
            AddDocumentDetailModel detail = dto.Header.Details[i];
            
            sql += "INSERT INTO ETIKETBAS (Etkb_Guid, Etkb_DBCno, Etkb_SpecRECno, Etkb_iptal, Etkb_fileid, Etkb_hidden, Etkb_kilitli, Etkb_degisti, Etkb_checksum, Etkb_create_user, Etkb_create_date, Etkb_lastup_user, Etkb_lastup_date, Etkb_special1, Etkb_special2, Etkb_special3, Etkb_evrakno_seri, Etkb_evrakno_sira, Etkb_evrak_tarihi, Etkb_aciklama, Etkb_satirno, Etkb_belge_no, Etkb_belge_tarih, Etkb_EtiketTip, Etkb_BasimTipi, Etkb_BasimAdet, Etkb_DepoNo, Etkb_StokKodu, Etkb_RenkNo, Etkb_BedenNo, Etkb_Barkodu, Etkb_BasilacakMiktar)";
            sql = sql + "VALUES('" + detail.DorlariaGuid.ToString() + "', 0, 0, 0, 155, 0, 0, 0, 0, @DorlariaUserNo, GETDATE(), @DorlariaUserNo, GETDATE(), '', '', '',";
            sql = sql + "@DocumentSerial, @DocumentSortNo, @EvrakTarihi, 'AldaraMobil & AldaraWebApi', " + i.ToString() + ", '', @EvrakTarihi, @Etkb_EtiketTip, @Etkb_BasimTipi, @Etkb_BasimAdet,";
            sql = sql + " @Etkb_DepoNo, @Etkb_StokKodu" + i.ToString() + ", 0, 0, @Etkb_Barkodu" + i.ToString() + ", @Etkb_BasilacakMiktar); ";
            cmd.Parameters.AddWithValue("@Etkb_StokKodu" + i.ToString(), detail.StockCode ?? string.Empty);
            cmd.Parameters.AddWithValue("@Etkb_Barkodu" + i.ToString(), detail.Barcode ?? string.Empty);
        }

        // The batch is wrapped in a named T-SQL transaction. On any error the CATCH block rolls
        // back and re-raises the message with its severity and state, so ExecuteNonQuery throws
        // and no partial label document remains.
        sql = @"
          BEGIN TRY
            BEGIN TRAN T216;
            " + sql + @"
            COMMIT TRAN T216;
          END TRY
          BEGIN CATCH
            IF @@TRANCOUNT > 0 
              ROLLBACK TRAN
            DECLARE @ErrorMessage NVARCHAR(4000);
            DECLARE @ErrorSeverity INT;
            DECLARE @ErrorState INT;
        
            SELECT 
              @ErrorMessage = ERROR_MESSAGE(),
              @ErrorSeverity = ERROR_SEVERITY(),
              @ErrorState = ERROR_STATE();
        
            RAISERROR (@ErrorMessage, @ErrorSeverity, @ErrorState);
          END CATCH
        ";
        
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();

        // Returns the serial and the label number read above, with an empty guid since ETIKETBAS
        // rows are keyed per line.
        return new DocumentResponseModel(dto.Header.DocumentSerial, dto.Header.DocumentSortNo, Guid.Empty, true);
    }

    /// <summary>
    /// Bundles the inputs every builder needs. The record reference is fixed, but Header stays
    /// mutable: builders rewrite DocumentSortNo and Details, and those changes are seen by later
    /// steps. ExchangeRateForUsd is used as a divisor for alternative cost.
    /// </summary>
    private record DocumentDto(AddDocumentHeaderModel Header, DorlariaDocumentType DocumentType, User User, CompanyModel Company, BranchModel Branch,
        double ExchangeRateForUsd);
}
