/*
 * Declares reads and writes for current accounts and their addresses. Unlike the common reference
 * data contract, the paged and sync calls here take QUASATEC's PageRequest, and the sync calls
 * take a separate lastUpdate DateTime instead of a combined request model.
 */
using Domain.Aldara.Constants;
using Domain.Dorlaria.Constants;
using Models.Common;
using Models.Models.CurrentAccount;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;

namespace Business.Abstract;

public interface ICurrentAccountService : IBusinessService
{
    CurrentAccountModel GetCurrentAccountByCode(string code);
    /// <summary>
    /// This is the only asynchronous member in this contract. All the other members return their
    /// results directly.
    /// </summary>
    Task<EnumerableModel<CurrentAccountModel>> GetCurrentAccounts(PageRequest pageRequest);
    EnumerableModel<CurrentAccountModel> GetCurrentAccountsByLastUpdate(PageRequest pageRequest,DateTime lastUpdate);
    string AddCurrentAccount(CurrentAccountAddModel currentAccount);
    string UpdateCurrentAccount(CurrentAccountUpdateModel currentAccount);

    /// <summary>
    /// When no kind is passed, currentKind defaults to HesapHizmetCinsleri.Carimiz.
    /// </summary>
    CurrentAccountBalanceModel GetCustomerBalance(string code, HesapHizmetCinsleri currentKind = HesapHizmetCinsleri.Carimiz);
    CurrentAccountAddressModel GetCurrentAccountAddressByCodeAndNo(string code, int addressNo);
    EnumerableModel<CurrentAccountAddressModel> GetCurrentAccountAddresses(PageRequest pageRequest);
    /// <summary>
    /// Returns an unpaged list holding the addresses of one account code. The paged call below
    /// covers addresses across accounts.
    /// </summary>
    List<CurrentAccountAddressModel> GetCurrentAccountAddressesByCode(string code);
    EnumerableModel<CurrentAccountAddressModel> GetCurrentAccountAddressesByLastUpdate(PageRequest pageRequest, DateTime lastUpdate);
}
