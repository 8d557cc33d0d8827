/*
 * EF repository for ExpenseAccount_V16 rows in DorlariaDbContext, with only the inherited base
 * operations.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete
{
    public class ExpenseAccountDal : EfRepositoryBase<ExpenseAccount_V16, DorlariaDbContext>, IExpenseAccountDal
    {
        public ExpenseAccountDal(DorlariaDbContext context) : base(context) { }
    }
}
