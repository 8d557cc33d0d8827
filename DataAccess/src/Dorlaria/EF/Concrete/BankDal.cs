/*
 * EF repository for Bank_V16 rows in DorlariaDbContext; all behaviour comes from EfRepositoryBase.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete
{
    public class BankDal : EfRepositoryBase<Bank_V16, DorlariaDbContext>, IBankDal
    {
        public BankDal(DorlariaDbContext context) : base(context) { }
    }
}
