/*
 * Exposes current accounts and their addresses: lookups by code, paged lists, listings of records
 * changed after a given time, a balance query, and add and update operations. Each method opens
 * its own context from the factory, hands either that context or one of its sets to a data-access
 * object, and disposes it when the method returns, so no context is shared between calls. Reads
 * give the mapper's configuration to the data-access object and get models back. Writes map an
 * incoming model onto the stored entity type only after every business rule has been called.
 * Attributes on each method name the permission keys and, on the writes, the validator and logger
 * applied around the call.
 */
using Autofac.Extras.DynamicProxy;
using AutoMapper;
using Business.Abstract;
using Business.Rules;
using Business.Validators.CurrentAccount;
using QUASATEC.Core.Aspects.Autofac.Logging;
using QUASATEC.Core.Aspects.Autofac.Security;
using QUASATEC.Core.Aspects.Autofac.Validation;
using QUASATEC.Core.Logging.Serilog.Logger;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;
using DataAccess.Dtos.CurrentAccount;
using DataAccess.Dorlaria.Abstract;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using Models.Common;
using Models.Models.CurrentAccount;
using System.Security.Principal;

namespace Business.Concrete
{
    public sealed class CurrentAccountManager : ICurrentAccountService, IBusinessService
    {
        private readonly ICurrentAccountDal _currentAccountDal;
        /// <summary>
        /// Produces a fresh context for each call; the methods never keep one in a field.
        /// </summary>
        private readonly IDbContextFactory<DorlariaDbContext> _factory;
        private readonly IMapper _mapper;
        private readonly CurrentAccountRules _currentAccountRules;
        private readonly PriceRules _priceRules;
        private readonly EmployeeRules _employeeRules;
        private readonly ICurrentAccountAddressDal _currentAccountAddressDal;

        public CurrentAccountManager(ICurrentAccountDal currentAccountDal, IDbContextFactory<DorlariaDbContext> factory, IMapper mapper, CurrentAccountRules currentAccountRules, PriceRules priceRules, EmployeeRules employeeRules, ICurrentAccountAddressDal currentAccountAddressDal)
        {
            _currentAccountDal = currentAccountDal;
            _factory = factory;
            _mapper = mapper;
            _currentAccountRules = currentAccountRules;
            _priceRules = priceRules;
            _employeeRules = employeeRules;
            _currentAccountAddressDal = currentAccountAddressDal;
        }

        [SecuredOperation(new string[] { "CurrentAccountList", "ByPass" })]
        public CurrentAccountModel GetCurrentAccountByCode(string code)
        {
            // The using declaration keeps the context alive until the method returns, which covers
            // the lookup and the rule check.
            using var context = _factory.CreateDbContext();
            var result = _currentAccountDal.GetAutoMapper<CurrentAccountModel>(x => x.cari_kod == code, _mapper.ConfigurationProvider,
                query: context.CurrentAccounts);
            // Called on the mapped model itself, so the existence rule is judged on what the query
            // returned.
            CurrentAccountRules.CurrentAccountShouldExists(result);

            return result;
        }

        [SecuredOperation(new string[] { "CurrentAccountList" })]
        public async Task<EnumerableModel<CurrentAccountModel>> GetCurrentAccounts(PageRequest pageRequest)
        {
            using var context = _factory.CreateDbContext();
            // Ordering by the first title column gives a fixed row order, so the page numbers
            // taken from the request select consistent slices.
            var currents = await _currentAccountDal.GetPageListAsyncAutoMapper<CurrentAccountModel>(_mapper.ConfigurationProvider,
                orderBy: x => x.OrderBy(x => x.cari_unvan1),
                page: pageRequest.Page,
                size: pageRequest.PageSize,
                query: context.CurrentAccounts);
            // Converts the paged result from the data-access object into the enumerable model
            // returned to callers.
            return _mapper.Map<EnumerableModel<CurrentAccountModel>>(currents);
        }

        [SecuredOperation(new string[] { "CurrentAccountList", "ByPass" })]
        public EnumerableModel<CurrentAccountModel> GetCurrentAccountsByLastUpdate(PageRequest pageRequest, DateTime lastUpdate)
        {
            using var context = _factory.CreateDbContext();
            // The comparison is strictly greater, so a caller that passes the last update time it
            // already holds gets only newer rows. For example, a row stamped exactly at lastUpdate
            // is left out.
            var currents = _currentAccountDal.GetPageListAutoMapper<CurrentAccountModel>(_mapper.ConfigurationProvider,
                    predicate: x => x.cari_lastup_date > lastUpdate,
                    orderBy: x => x.OrderBy(x => x.cari_unvan1),
                    page: pageRequest.Page,
                    size: pageRequest.PageSize,
                    query: context.CurrentAccounts);
            return _mapper.Map<EnumerableModel<CurrentAccountModel>>(currents);
        }

        [SecuredOperation(new string[] { "CurrentAccountAdd", "ByPass" })]
        [ValidationAspect(typeof(CurrentAccountAddValidator))]
        [SerilogAspect(typeof(FileLogger))]
        public string AddCurrentAccount(CurrentAccountAddModel currentAccount)
        {
            // All five rule checks come before mapping and before a context is opened, so nothing
            // is mapped or saved until every one has been called. The code and tax number checks
            // get no existing record here, unlike the update path.
            _currentAccountRules.CurrentAccountCodeShouldBeUnique(currentAccount.Code);
            _currentAccountRules.CurrentAccountTaxNumberShouldBeUnique(currentAccount.TaxNumber);
            _priceRules.SalePriceListDefinitionShouldExists(currentAccount.SalePriceListOrder);
            _employeeRules.EmployeeShouldExists(currentAccount.RepresentativeCode);
            _priceRules.CurrentAccountDiscountCodeShouldBeExists(currentAccount.CurrentAccountDiscountCode);

            // Builds a new entity from the add model; the context is opened only after this.
            var entity = _mapper.Map<CurrentAccount_V16>(currentAccount);
            using var context = _factory.CreateDbContext();
            _currentAccountDal.Add(entity, context);
            return "Cari hesap eklendi.";
        }

        [SecuredOperation(new string[] { "CurrentAccountUpdate", "ByPass" })]
        [ValidationAspect(typeof(CurrentAccountUpdateValidator))]
        [SerilogAspect(typeof(FileLogger))]
        public string UpdateCurrentAccount(CurrentAccountUpdateModel currentAccount)
        {
            // Loads the stored record by code through the data-access object's own call, without
            // the context opened further down.
            var result = _currentAccountDal.Get(x => x.cari_kod == currentAccount.Code);
            // The existence check is called before the other rules use the loaded record.
            CurrentAccountRules.CurrentAccountShouldExists(result);
            // Passes the loaded record along with the code, so the uniqueness rule has the record
            // being updated to compare against.
            _currentAccountRules.CurrentAccountCodeShouldBeUnique(currentAccount.Code, result);
            _currentAccountRules.CurrentAccountTaxNumberShouldBeUnique(currentAccount.TaxNumber, result);
            _priceRules.SalePriceListDefinitionShouldExists(currentAccount.SalePriceListOrder);
            _employeeRules.EmployeeShouldExists(currentAccount.RepresentativeCode);
            _priceRules.CurrentAccountDiscountCodeShouldBeExists(currentAccount.CurrentAccountDiscountCode);

            // Maps onto the loaded entity instead of creating a new one. The entity keeps its
            // identity, and any column the update model does not map keeps its stored value.
            _mapper.Map(currentAccount, result);

            using var context = _factory.CreateDbContext();
            // The modified entity is saved through a context created after the load, not the one
            // used to read it.
            _currentAccountDal.Update(result, context: context);
            return "Cari hesap güncellendi.";
        }

        [SecuredOperation(new string[] { "CurrentAccountBalance", "ByPass" })]
        [ValidationAspect(typeof(CurrentAccountUpdateValidator))]
        [SerilogAspect(typeof(FileLogger))]
        public CurrentAccountBalanceModel GetCustomerBalance(string code, HesapHizmetCinsleri currentKind = HesapHizmetCinsleri.Carimiz)
        {
            using var context = _factory.CreateDbContext();
            // Takes only the first row the balance query yields. When no row comes back, null is
            // handed to the mapper.
            var result = _currentAccountDal.GetCustomerBalance(code, currentKind, context).FirstOrDefault();

            return _mapper.Map<CurrentAccountBalanceModel>(result);
        }

        [SecuredOperation(new string[] { "CurrentAccountList", "ByPass" })]
        public CurrentAccountAddressModel GetCurrentAccountAddressByCodeAndNo(string code, int addressNo)
        {
            using var context = _factory.CreateDbContext();
            // An address is matched on both the account code and the address number, so one
            // account can have several numbered addresses.
            var result = _currentAccountAddressDal.GetAutoMapper<CurrentAccountAddressModel>(x => x.adr_cari_kod == code && x.adr_adres_no == addressNo,
                                                    _mapper.ConfigurationProvider, query: context.CurrentAccountAddresses);
            CurrentAccountRules.CurrentAccountAddressShouldExists(result);

            return result;
        }

        [SecuredOperation(new string[] { "CurrentAccountList" })]
        public EnumerableModel<CurrentAccountAddressModel> GetCurrentAccountAddresses(PageRequest pageRequest)
        {
            using var context = _factory.CreateDbContext();
            // Pages through all addresses with no filter; the request's page and size are passed
            // through unchanged.
            var result = _currentAccountAddressDal.GetPageListAutoMapper<CurrentAccountAddressModel>(_mapper.ConfigurationProvider,
                page: pageRequest.Page,
                size: pageRequest.PageSize,
                query: context.CurrentAccountAddresses);
            return _mapper.Map<EnumerableModel<CurrentAccountAddressModel>>(result);
        }

        [SecuredOperation(new string[] { "CurrentAccountList", "ByPass" })]
        public List<CurrentAccountAddressModel> GetCurrentAccountAddressesByCode(string code)
        {
            using var context = _factory.CreateDbContext();
            // Returns every address of one account, ordered by address number, with no paging.
            var result = _currentAccountAddressDal.GetListAutoMapper<CurrentAccountAddressModel>(_mapper.ConfigurationProvider,
                predicate: x => x.adr_cari_kod == code,
                orderBy: x => x.OrderBy(x => x.adr_adres_no),
                query: context.CurrentAccountAddresses);

            // Reads the results into a list before the method returns and the context is disposed,
            // so deferred results are not read after disposal.
            return result.ToList();
        }

        [SecuredOperation(new string[] { "CurrentAccountList", "ByPass" })]
        public EnumerableModel<CurrentAccountAddressModel> GetCurrentAccountAddressesByLastUpdate(PageRequest pageRequest, DateTime lastUpdate)
        {
            using var context = _factory.CreateDbContext();
            // Uses the same strictly-greater cut-off as the account listing, applied to each
            // address's own update time.
            var result = _currentAccountAddressDal.GetPageListAutoMapper<CurrentAccountAddressModel>(_mapper.ConfigurationProvider,
                predicate: x => x.adr_lastup_date > lastUpdate,
                page: pageRequest.Page,
                size: pageRequest.PageSize,
                query: context.CurrentAccountAddresses);
            return _mapper.Map<EnumerableModel<CurrentAccountAddressModel>>(result);
        }
    }
}
