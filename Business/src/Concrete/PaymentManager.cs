/*
 * Records collection and payment receipts as current-account transaction rows in the Dorlaria
 * database, one row per detail line. Non-cash lines also create or update cheque/bond
 * payment-order rows. Each public method takes a shared lock and opens a Dorlaria context and an
 * Aldara context. It starts a transaction on the Dorlaria context, loads header data through
 * LoadReceiptCommonData, allocates the next order number and calls TypeFix for each line to derive
 * the account type, group number, position and cheque/bond type. All writes share that context and
 * are committed once after the loop, or rolled back and rethrown on any exception.
 */
using Autofac.Features.Indexed;
using Business.Abstract;
using Business.Rules;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Models.Models.Payment;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Extensions;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Repositories;
using System;
using System.Data;
using System.Linq;
using AutoMapper;
using Domain.Aldara.Entities;
using DataAccess.Aldara.EF;
using DataAccess.Aldara.Abstract;
using DataAccess.Dorlaria.EF;
using DataAccess.Dorlaria.Abstract;
using Models.Models.Document;
using Models.Models.Common;
using Newtonsoft.Json;
using Microsoft.Extensions.Configuration;
using System.Dynamic;

namespace Business.Concrete
{
    public partial class PaymentManager(
        ICurrentAccountTransactionDal currentAccountTransactionDal,
        ICommonService commonService,
        IDbContextFactory<DorlariaDbContext> factory,
        IDbContextFactory<AldaraDbContext> appFactory,
        IUserDal userDal,
        IPaymentOrderDal paymentOrderDal,
        ICurrentAccountDal currentAccountDal,
        PaymentRules paymentRules,
        UserRules userRules,
        IBankDal bankDal
        ) : IPaymentService
    {
        /// <summary>
        /// Writes a TahsilatMakbuzu document whose rows are of type Alacak. For every line that is
        /// not Nakit, it also inserts a new payment order owned by the header's current account and
        /// located at the account named by SafeServiceCode. It returns the serial and the order
        /// number it allocated.
        /// </summary>
        public DocumentResponseModel AddCollectionReceipt(AddCollPayReceiptHeaderModel header)
        {
            // The lock spans reading the last order number and inserting rows, so callers sharing
            // this lock object cannot both read the same last number and write duplicate document
            // numbers.
            lock (DorlariaStatic.LockObject)
            {
                using var context = factory.CreateDbContext();
                using var appContext = appFactory.CreateDbContext();
                // The transaction is opened on the same context that every Dal call below
                // receives, so all rows of the receipt are committed or discarded together.
                using var transaction = currentAccountTransactionDal.CreateTransaction(context: context);

                try
                {
                    // Loads the header data once per receipt. A missing or inactive user, or a
                    // missing current account, throws here before any row is written.
                    LoadReceiptCommonData(header, out CompanyModel company, out BranchModel branch, out User user, out double exchangeRateForUsd, out dynamic currentAccount, context, appContext);

                    // The next order number is the highest one used for this document type and
                    // serial, plus one; for example, a last number of 41 gives 42. Every detail
                    // row shares this number, and the line index i tells them apart.
                    int orderNo = currentAccountTransactionDal.GetLastOrderNo(CariHareketEvrakTipi.TahsilatMakbuzu, header.DocumentSerial, context) + 1;
                    DocumentResponseModel result = new(header.DocumentSerial, orderNo);

                    // If Details is empty, no rows are written, but the transaction is still
                    // committed and the allocated number is returned.
                    for (int i = 0; i < header.Details.Count; i++)
                    {
                        AddCollectionReceiptDetailModel? detail = header.Details[i];
                        // IsCollection is true here; TypeFix uses it together with the detail,
                        // company and branch to fill the four out values used by both inserts.
                        TypeFix(new(true, detail, company, branch), out HesapHizmetCinsleri accountType, out byte safeServiceGroupNo, out SenetCekPozisyonu chequeAndBondPosition, out SenetCekTipi chequeAndBondType, context);

                        // A rule failure throws, and the catch block then rolls back rows already
                        // added for earlier lines.
                        paymentRules.PaymentOrderReferenceNoShouldBeUnique(detail.ReferenceNo);

                        // cha_satir_no is zero-based. cha_cinsi comes from formatting detail.Type
                        // as text and parsing it into CariHareketHareketCinsi, so that text must
                        // be a member name or a number, otherwise Enum.Parse throws and the whole
                        // receipt rolls back. cha_vade uses the header date, not the line's due
                        // date.
                        CurrentAccountTransaction_V16 currentAccountTransaction = new()
                        {
                            cha_create_date = DateTime.Now,
                            cha_create_user = user.DorlariaUserNo,
                            cha_lastup_date = DateTime.Now,
                            cha_lastup_user = user.DorlariaUserNo,
                            cha_firmano = company.OrderNo,
                            cha_subeno = branch.BranchNo,
                            cha_evrak_tip = CariHareketEvrakTipi.TahsilatMakbuzu,
                            cha_evrakno_seri = header.DocumentSerial,
                            cha_evrakno_sira = orderNo,
                            cha_satir_no = i,
                            cha_tarihi = header.Date.Date,
                            cha_tip = CariHareketHareketTipi.Alacak,
                            cha_cinsi = Enum.Parse<CariHareketHareketCinsi>($"{detail.Type}"),
                            cha_ticaret_turu = TicaretTuru.ToptanYurtIciTicaret,
                            cha_belge_no = header.CustomDocumentNo.EmptyOrTrim(),
                            cha_belge_tarih = header.CustomDocumentDate.Date == header.Date.Date ? header.Date.Date : header.CustomDocumentDate.Date,
                            cha_aciklama = detail.Description.EmptyOrTrim(),
                            cha_satici_kodu = user.DorlariaCurrentCode.EmptyOrTrim(),
                            cha_projekodu = detail.ProjectCode.EmptyOrTrim(),
                            cha_kod = header.CurrentAccountCode,
                            cha_altd_kur = exchangeRateForUsd,
                            cha_srmrkkodu = detail.ResponsibilityCenterCode.EmptyOrTrim(),
                            cha_kasa_hizmet = accountType,
                            cha_kasa_hizkod = detail.SafeServiceCode.EmptyOrTrim(),
                            cha_karsidgrupno = safeServiceGroupNo,
                            cha_karsisrmrkkodu = detail.ResponsibilityCenterCode.EmptyOrTrim(),
                            cha_meblag = detail.Amount,
                            cha_aratoplam = detail.Amount,
                            cha_vade = header.Date.ToIntFormat(),
                            cha_trefno = detail.ReferenceNo,
                            cha_sntck_poz = chequeAndBondPosition,
                            cha_uuid = string.Empty,
                        };

                        // AddCallback returns the saved entity; a null result is treated as a
                        // failed insert and throws a BusinessException, which triggers the
                        // rollback.
                        CurrentAccountTransaction_V16 currentAccountTransactionCallback = currentAccountTransactionDal.AddCallback(currentAccountTransaction, context) ?? throw new BusinessException("Evrak kaydı gerçekleşmedi.");

                        // Nakit lines produce only the transaction row; every other type also gets
                        // a payment order.
                        if ((CollectionPaymentReceiptDetailTypes)detail.Type is not CollectionPaymentReceiptDetailTypes.Nakit)
                        {
                            paymentRules.PaymentOrderReferenceNoShouldBeUnique(detail.ReferenceNo);

                            // sck_borclu and sck_vdaire_no read members of the dynamic projection
                            // from LoadReceiptCommonData, which are resolved only at run time, so
                            // renaming them there breaks this code without a compile error. The
                            // sck_ilk_evrak fields link the order to its transaction row by
                            // serial, order number and line.
                            PaymentOrder_V16 paymentOrder = new()
                            {
                                sck_create_date = DateTime.Now,
                                sck_create_user = user.DorlariaUserNo,
                                sck_lastup_date = DateTime.Now,
                                sck_lastup_user = user.DorlariaUserNo,
                                sck_firmano = company.OrderNo,
                                sck_subeno = branch.BranchNo,
                                sck_tip = chequeAndBondType,
                                sck_refno = detail.ReferenceNo,
                                sck_borclu = $"{currentAccount.cari_unvan1} {currentAccount.cari_unvan2}",
                                sck_vdaire_no = $"{currentAccount.TaxOfficeName} {currentAccount.cari_VergiKimlikNo}",
                                sck_vade = detail.DueDate.Date,
                                sck_tutar = detail.Amount,
                                sck_sahip_cari_kodu = header.CurrentAccountCode,
                                sck_nerede_cari_cins = accountType,
                                sck_nerede_cari_kodu = detail.SafeServiceCode.EmptyOrTrim(),
                                sck_nerede_cari_grupno = safeServiceGroupNo,
                                sck_ilk_hareket_tarihi = header.Date.Date,
                                sck_ilk_evrak_seri = header.DocumentSerial,
                                sck_ilk_evrak_sira_no = orderNo,
                                sck_ilk_evrak_satir_no = i,
                                sck_son_hareket_tarihi = header.Date.Date,
                                sck_sonpoz = chequeAndBondPosition,
                                sck_srmmrk = detail.ResponsibilityCenterCode.EmptyOrTrim()
                            };

                            PaymentOrder_V16 paymentOrderCallback = paymentOrderDal.AddCallback(paymentOrder, context) ?? throw new BusinessException("Evrak kaydı gerçekleşmedi.");
                        }
                    }

                    // Commit happens only after every line has been written.
                    transaction.Commit();

                    return result;
                }
                catch
                {
                    // Rollback discards every row added in this call, and the bare throw keeps the
                    // original exception and stack trace.
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    transaction?.Dispose();
                }
            }

        }
        /// <summary>
        /// Writes a TediyeMakbuzu document whose rows are of type Borc, passing IsCollection as
        /// false. Nakit and KrediKarti lines produce only the transaction row. Çek and Senet lines
        /// move an existing payment order to the current account as Odendi. All other types create
        /// a new payment order owned by the SafeServiceCode account.
        /// </summary>
        public DocumentResponseModel AddPaymentReceipt(AddCollPayReceiptHeaderModel header)
        {
            lock (DorlariaStatic.LockObject)
            {
                using var context = factory.CreateDbContext();
                using var appContext = appFactory.CreateDbContext();
                using var transaction = currentAccountTransactionDal.CreateTransaction(context: context);

                try
                {
                    LoadReceiptCommonData(header, out CompanyModel company, out BranchModel branch, out User user, out double exchangeRateForUsd, out dynamic currentAccount, context, appContext);

                    // TediyeMakbuzu has its own numbering per serial, separate from collection
                    // receipts.
                    int orderNo = currentAccountTransactionDal.GetLastOrderNo(CariHareketEvrakTipi.TediyeMakbuzu, header.DocumentSerial, context) + 1;
                    DocumentResponseModel result = new(header.DocumentSerial, orderNo);

                    for (int i = 0; i < header.Details.Count; i++)
                    {
                        AddCollectionReceiptDetailModel? detail = header.Details[i];
                        TypeFix(new(false, detail, company, branch), out HesapHizmetCinsleri accountType, out byte safeServiceGroupNo, out SenetCekPozisyonu chequeAndBondPosition, out SenetCekTipi chequeAndBondType, context);

                        CurrentAccountTransaction_V16 currentAccountTransaction = new()
                        {
                            cha_create_date = DateTime.Now,
                            cha_create_user = user.DorlariaUserNo,
                            cha_lastup_date = DateTime.Now,
                            cha_lastup_user = user.DorlariaUserNo,
                            cha_firmano = company.OrderNo,
                            cha_subeno = branch.BranchNo,
                            cha_evrak_tip = CariHareketEvrakTipi.TediyeMakbuzu,
                            cha_evrakno_seri = header.DocumentSerial,
                            cha_evrakno_sira = orderNo,
                            cha_satir_no = i,
                            cha_tarihi = header.Date.Date,
                            cha_tip = CariHareketHareketTipi.Borc,
                            cha_cinsi = Enum.Parse<CariHareketHareketCinsi>($"{detail.Type}"),
                            cha_ticaret_turu = TicaretTuru.ToptanYurtIciTicaret,
                            cha_belge_no = header.CustomDocumentNo.EmptyOrTrim(),
                            cha_belge_tarih = header.CustomDocumentDate.Date == header.Date.Date ? header.Date.Date : header.CustomDocumentDate.Date,
                            cha_aciklama = detail.Description.EmptyOrTrim(),
                            cha_satici_kodu = user.DorlariaCurrentCode.EmptyOrTrim(),
                            cha_projekodu = detail.ProjectCode.EmptyOrTrim(),
                            cha_kod = header.CurrentAccountCode,
                            cha_altd_kur = exchangeRateForUsd,
                            cha_srmrkkodu = detail.ResponsibilityCenterCode.EmptyOrTrim(),
                            cha_kasa_hizmet = accountType,
                            cha_kasa_hizkod = detail.SafeServiceCode.EmptyOrTrim(),
                            cha_karsidgrupno = safeServiceGroupNo,
                            cha_karsisrmrkkodu = detail.ResponsibilityCenterCode.EmptyOrTrim(),
                            cha_meblag = detail.Amount,
                            cha_aratoplam = detail.Amount,
                            cha_vade = header.Date.ToIntFormat(),
                            cha_trefno = detail.ReferenceNo,
                            cha_sntck_poz = chequeAndBondPosition,
                            cha_uuid = string.Empty
                        };

                        CurrentAccountTransaction_V16 currentAccountTransactionCallback = currentAccountTransactionDal.AddCallback(currentAccountTransaction, context) ?? throw new BusinessException("Evrak kaydı gerçekleşmedi.");

                        // Payment orders are touched only for line types other than Nakit and
                        // KrediKarti.
                        if ((CollectionPaymentReceiptDetailTypes)detail.Type is not CollectionPaymentReceiptDetailTypes.Nakit and not CollectionPaymentReceiptDetailTypes.KrediKarti)
                        {
                            // These fields default to empty, so orders that are not KendiCekimiz
                            // store empty bank and TCMB codes.
                            string bankNo = string.Empty;
                            string bankName = string.Empty;
                            string bankBranch = string.Empty;
                            string tcmbBankCode = string.Empty;
                            string tcmbBranchCode = string.Empty;
                            string tcmbCityCode = string.Empty;
                            // For KendiCekimiz, SafeServiceCode is used as the bank code, and the
                            // matching bank row supplies the name, branch and TCMB codes.
                            if (chequeAndBondType is SenetCekTipi.KendiCekimiz)
                            {
                                bankNo = detail.SafeServiceCode.EmptyOrTrim();

                                Bank_V16 bank = bankDal.Get(x => x.ban_kod == bankNo);
                                bankName = bank.ban_ismi;
                                bankBranch = bank.ban_sube;
                                tcmbBankCode = bank.ban_TCMB_Kodu!;
                                tcmbBranchCode = bank.ban_TCMB_Sube_Kodu!;
                                tcmbCityCode = bank.ban_TCMB_Il_kodu!;
                            }

                            // Çek and Senet lines do not insert an order. The existing order with
                            // the same reference number is relocated to the header's current
                            // account, its last movement date is set to the receipt date, and its
                            // position becomes Odendi.
                            if ((CollectionPaymentReceiptDetailTypes)detail.Type is CollectionPaymentReceiptDetailTypes.Çek or CollectionPaymentReceiptDetailTypes.Senet)
                            {
                                PaymentOrder_V16 paymentOrder = paymentOrderDal.Get(x => x.sck_refno == detail.ReferenceNo);

                                paymentOrder.sck_nerede_cari_cins = HesapHizmetCinsleri.Carimiz;
                                paymentOrder.sck_nerede_cari_kodu = header.CurrentAccountCode;
                                paymentOrder.sck_son_hareket_tarihi = header.Date.Date;
                                paymentOrder.sck_sonpoz = SenetCekPozisyonu.Odendi;

                                // UpdateCallback follows the same rule: a null result throws and
                                // rolls the receipt back.
                                PaymentOrder_V16 paymentOrderCallback = paymentOrderDal.UpdateCallback(paymentOrder, context: context) ?? throw new BusinessException("Evrak kaydı gerçekleşmedi.");
                            }
                            else
                            {
                                // The uniqueness check runs only on this branch, where a new order
                                // is created.
                                paymentRules.PaymentOrderReferenceNoShouldBeUnique(detail.ReferenceNo);

                                // Here the company titles form sck_borclu, the owner is the
                                // SafeServiceCode account and the location is the header's current
                                // account, which is the reverse of the collection path.
                                PaymentOrder_V16 paymentOrder = new()
                                {
                                    sck_create_date = DateTime.Now,
                                    sck_create_user = user.DorlariaUserNo,
                                    sck_lastup_date = DateTime.Now,
                                    sck_lastup_user = user.DorlariaUserNo,
                                    sck_firmano = company.OrderNo,
                                    sck_subeno = branch.BranchNo,
                                    sck_tip = chequeAndBondType,
                                    sck_refno = detail.ReferenceNo,
                                    sck_bankano = bankNo,
                                    sck_borclu = $"{company.Title1} {company.Title2}",
                                    sck_vade = detail.DueDate.Date,
                                    sck_tutar = detail.Amount,
                                    sck_banka_adres1 = bankName,
                                    sck_sube_adres2 = bankBranch,
                                    sck_sahip_cari_cins = accountType,
                                    sck_sahip_cari_kodu = detail.SafeServiceCode.EmptyOrTrim(),
                                    sck_sahip_cari_grupno = safeServiceGroupNo,
                                    sck_nerede_cari_kodu = header.CurrentAccountCode,
                                    sck_ilk_hareket_tarihi = header.Date.Date,
                                    sck_ilk_evrak_seri = header.DocumentSerial,
                                    sck_ilk_evrak_sira_no = orderNo,
                                    sck_ilk_evrak_satir_no = i,
                                    sck_son_hareket_tarihi = header.Date.Date,
                                    sck_sonpoz = chequeAndBondPosition,
                                    sck_srmmrk = detail.ResponsibilityCenterCode.EmptyOrTrim(),
                                    Sck_TCMB_Banka_kodu = tcmbBankCode,
                                    Sck_TCMB_Sube_kodu = tcmbBranchCode,
                                    Sck_TCMB_il_kodu = tcmbCityCode,
                                };

                                var paymentOrderCallback = paymentOrderDal.AddCallback(paymentOrder, context: context) ?? throw new BusinessException("Evrak kaydı gerçekleşmedi.");
                            }
                        }
                    }

                    // Commits all transaction rows and payment-order changes of the receipt
                    // together.
                    transaction.Commit();

                    return result;
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    transaction?.Dispose();
                }
            }

        }

        /// <summary>
        /// Fills the out values in a fixed order: company, branch, the user (read through the
        /// Aldara context), the USD rate and the current account (read through the Dorlaria
        /// context). The two existence checks throw before either public method writes anything.
        /// </summary>
        private void LoadReceiptCommonData(AddCollPayReceiptHeaderModel header, out CompanyModel company, out BranchModel branch, out User user, out double exchangeRateForUsd, out dynamic currentAccount, DorlariaDbContext context, AldaraDbContext appContext)
        {
            company = commonService.GetCompanyByNo(header.CompanyNo);

            branch = commonService.GetBranchByNo(header.BranchNo, header.CompanyNo);

            // The user is looked up by user name in the Aldara Users set, not in the Dorlaria
            // database.
            user = userDal.Get(x => x.UserName == header.UserName, query: appContext.Users);
            UserRules.UserShouldExistsAndActive(user);

            // The USD rate for the receipt date is computed with DovizAlis and stored in
            // cha_altd_kur on every row.
            exchangeRateForUsd = commonService.GetExchangeRate(header.Date.Date, (byte)ParaBirimleri.USD, KurHesaplamaSekli.DovizAlis);

            // The account is projected to an anonymous object that includes TaxOfficeName computed
            // from cari_vergidairekodu. Callers read it through dynamic, so the member names
            // cari_unvan1, cari_unvan2, cari_VergiKimlikNo and TaxOfficeName must stay as they
            // are.
            currentAccount = currentAccountDal.Get(x => x.cari_kod == header.CurrentAccountCode, x => new { x.cari_unvan1, x.cari_unvan2, x.cari_vergidairekodu, x.cari_VergiKimlikNo, TaxOfficeName = DorlariaFunctions.TaxOfficeName(x.cari_vergidairekodu) }, query: context.CurrentAccounts);
            // Casting to object binds this call at compile time instead of through dynamic
            // dispatch.
            CurrentAccountRules.CurrentAccountShouldExists((object)currentAccount);
        }

        /// <summary>
        /// Bundles the inputs for TypeFix and ReferenceIncrementLastNumber; IsCollection is true
        /// for collection receipts and false for payment receipts.
        /// </summary>
        private record PaymentTypeDto
        (bool IsCollection, AddCollectionReceiptDetailModel Detail, CompanyModel Company, BranchModel Branch);
        /// <summary>
        /// Builds the next reference number for a cheque/bond type as a prefix plus an eight-digit
        /// counter. The prefix is the type's mapped prefix, the company order number padded to
        /// three digits, the branch number padded to three digits and the current year, joined by
        /// dashes. For example, company 1 and branch 12 give 001-012 in the middle.
        /// </summary>
        private string ReferenceIncrementLastNumber(SenetCekTipi type, PaymentTypeDto dto, DorlariaDbContext context)
        {
            string refPrefix = $"{DorlariaStatic.DorlariaChequeAndBondPrefixes[type]}-{dto.Company.OrderNo:D3}-{dto.Branch.BranchNo:D3}-{DateTime.Now:yyyy}-";

            // Selects references of this type that begin with the prefix and have exactly eight
            // more characters, since each underscore in LIKE matches a single character. It keeps
            // those that sort below the prefix followed by zzzzzzzz and takes the highest in
            // descending order; with zero-padded digits, the highest text is also the highest
            // number.
            string? lastReferenceNo = paymentOrderDal.GetList(x => x.sck_refno, x => x.sck_tip == type && string.Compare(x.sck_refno, $"{refPrefix}zzzzzzzz") < 0 && EF.Functions.Like(x.sck_refno, $"{refPrefix}________"), x => x.OrderByDescending(o => o.sck_refno), query: context.PaymentOrders).FirstOrDefault();

            // With no matching reference, numbering starts at 00000001.
            if (lastReferenceNo.IsEmpty())
                return $"{refPrefix}00000001";

            ReadOnlySpan<char> lastReference = lastReferenceNo;
            // The counter is the last eight characters of the found reference.
            ReadOnlySpan<char> lastCounter = lastReference[^8..];
            // A tail that is not numeric restarts the counter at 00000001 instead of throwing.
            if (!int.TryParse(lastCounter, out int counter))
                return $"{refPrefix}00000001";

            // For example, a counter of 00000041 becomes 42, which is written back as 00000042. D8
            // pads to at least eight digits, so 99999999 plus one gives a nine-digit string.
            counter++;

            ReadOnlySpan<char> nextCounter = counter.ToString("D8");

            // The first part is taken from the found reference, which the LIKE filter matched
            // against refPrefix, and is joined to the new counter.
            ReadOnlySpan<char> prefix = lastReference[..^8];
            return string.Concat(prefix, nextCounter);
        }
    }
}
