/*
 * EF repository for PaymentPlan_V16 rows in DorlariaDbContext, with only inherited base
 * operations.
 */
using DataAccess.Dorlaria.Abstract;

using Domain.Dorlaria.Entities.V16;

using QUASATEC.Core.Repositories;

namespace DataAccess.Dorlaria.EF.Concrete;

public class PaymentPlanDal : EfRepositoryBase<PaymentPlan_V16, DorlariaDbContext>, IPaymentPlanDal
{
    public PaymentPlanDal(DorlariaDbContext context) : base(context) { }
}
