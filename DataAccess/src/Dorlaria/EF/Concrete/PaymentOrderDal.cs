/*
 * EF repository for PaymentOrder_V16 rows in DorlariaDbContext, with only the inherited base
 * operations.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete
{
    public class PaymentOrderDal : EfRepositoryBase<PaymentOrder_V16, DorlariaDbContext>, IPaymentOrderDal
    {
        public PaymentOrderDal(DorlariaDbContext context) : base(context) { }
    }
}
