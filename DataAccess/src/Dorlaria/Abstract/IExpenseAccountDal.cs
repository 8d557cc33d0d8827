/*
 * Repository contract for ExpenseAccount_V16 rows; it adds nothing to ISyncRepository.
 */
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.Abstract;

public interface IExpenseAccountDal : ISyncRepository<ExpenseAccount_V16>
{
}
