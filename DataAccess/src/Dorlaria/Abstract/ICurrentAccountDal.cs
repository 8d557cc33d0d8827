using DataAccess.Dtos.CurrentAccount;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities;
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.Abstract;

/// <summary>
/// Sync repository for CurrentAccount_V16, adding a customer balance query by code and
/// HesapHizmetCinsleri kind that returns an IQueryable of CurrentAccountBalanceDto.
/// </summary>
public interface ICurrentAccountDal : ISyncRepository<CurrentAccount_V16>
{
	IQueryable<CurrentAccountBalanceDto> GetCustomerBalance(string code, HesapHizmetCinsleri currentKind, DorlariaDbContext customContext = null!);
}
