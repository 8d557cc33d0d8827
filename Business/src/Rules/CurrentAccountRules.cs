/*
 * Guard methods for current accounts that throw a BusinessException when an account or address is
 * missing, or when a code or tax number is already used by another account. The null checks work
 * on objects the caller already holds. The code and uniqueness checks each open their own context
 * from the factory and query CurrentAccounts through the data access object. The uniqueness checks
 * take an optional account, so one method serves two cases. When adding, any match is a conflict.
 * When updating, a match that belongs to the account itself is allowed.
 */
using DataAccess.Dorlaria.Abstract;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Interfaces;
using Microsoft.EntityFrameworkCore;
using Models.Models.CurrentAccount;

namespace Business.Rules
{
    public class CurrentAccountRules : IBusinessRule
    {
        private readonly ICurrentAccountDal currentAccountDal;
        private readonly IDbContextFactory<DataAccess.Dorlaria.EF.DorlariaDbContext> factory;

        public CurrentAccountRules(ICurrentAccountDal currentAccountDal, IDbContextFactory<DataAccess.Dorlaria.EF.DorlariaDbContext> factory)
        {
            this.currentAccountDal = currentAccountDal;
            this.factory = factory;
        }

        /// <summary>
        /// All three overloads use the same message. The object overload accepts any reference, so
        /// a type without its own overload still gets the null check.
        /// </summary>
        internal static void CurrentAccountShouldExists(object currentAccount)
        {
            if (currentAccount == null)
                throw new BusinessException("Cari hesap bulunamadı.");
        }

        internal static void CurrentAccountShouldExists(CurrentAccountModel currentAccount)
        {
            if (currentAccount == null)
                throw new BusinessException("Cari hesap bulunamadı.");
        }

        internal static void CurrentAccountShouldExists(Domain.Dorlaria.Entities.V16.CurrentAccount_V16 currentAccount)
        {
            if (currentAccount == null)
                throw new BusinessException("Cari hesap bulunamadı.");
        }

        internal void CurrentAccountShouldExistsByCode(string? code)
        {
            if (code is null)
                throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");

            using DataAccess.Dorlaria.EF.DorlariaDbContext db = factory.CreateDbContext();
            // Accounts are matched on cari_kod alone after the null guard.
            bool isExists = currentAccountDal.IsExists(x => x.cari_kod == code, false, db.CurrentAccounts);

            if (!isExists)
                throw new BusinessException("Cari hesap bulunamadı.");
        }

        internal void CurrentAccountCodeShouldBeUnique(string? code, Domain.Dorlaria.Entities.V16.CurrentAccount_V16? currentAccount = null)
        {
            if (code is null)
                throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");

            using DataAccess.Dorlaria.EF.DorlariaDbContext db = factory.CreateDbContext();
            Domain.Dorlaria.Entities.V16.CurrentAccount_V16? existing = currentAccountDal.Get(x => x.cari_kod == code, null, false, db.CurrentAccounts);

            // No account is passed when adding, so any existing row with this code is a conflict.
            if (existing != null && currentAccount == null)
                throw new BusinessException("Cari hesap kodu zaten mevcut.");

            // When updating, a found row passes only if it has the same cari_kod as the account
            // passed in. For example, changing account A1 to code B2 throws if B2 already exists,
            // while keeping code A1 passes because the row found is A1 itself.
            if (existing != null && currentAccount != null && existing.cari_kod != currentAccount.cari_kod)
                throw new BusinessException("Cari hesap kodu zaten mevcut.");
        }

        internal void CurrentAccountTaxNumberShouldBeUnique(string? taxNumber, Domain.Dorlaria.Entities.V16.CurrentAccount_V16? currentAccount = null)
        {
            if (taxNumber is null)
                throw new BusinessException($"Geçersiz değer : {nameof(taxNumber)} : {taxNumber}");

            using DataAccess.Dorlaria.EF.DorlariaDbContext db = factory.CreateDbContext();
            // Looks up the account that holds the tax number in cari_vdaire_no.
            Domain.Dorlaria.Entities.V16.CurrentAccount_V16? existing = currentAccountDal.Get(x => x.cari_vdaire_no == taxNumber, null, false, db.CurrentAccounts);

            if (existing != null && currentAccount == null)
                throw new BusinessException("Vergi numarası zaten mevcut.");

            // Compares account codes, not tax numbers. If A1 is updated with a tax number held by
            // B2, the codes differ and it throws; if the holder found is A1 itself, it passes.
            if (existing != null && currentAccount != null && existing.cari_kod != currentAccount.cari_kod)
                throw new BusinessException("Vergi numarası zaten mevcut.");
        }

        internal static void CurrentAccountAddressShouldExists(CurrentAccountAddressModel address)
        {
            // Static check on an address the caller already loaded; only null fails.
            if (address == null)
                throw new BusinessException("Adres bulunamadı.");
        }

    }
}
