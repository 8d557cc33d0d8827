using System.Transactions;
using Castle.DynamicProxy;
using QUASATEC.Core.Interceptors;

namespace QUASATEC.Core.Aspects.Autofac.Transaction;

public sealed class TransactionAspect : MethodInterception
{
    // Fakat sadece birden fazla veritabanına işlem yaparken kullanıyoruz.
    // Bu durumda bize transaction scope lazım olabilir.
    public override void Intercept(IInvocation invocation)
    {
        using (var transactionScope = new TransactionScope(TransactionScopeOption.Required))
        {
            try
            {
                if (IsAsyncMethod(invocation.MethodInvocationTarget))
                {
                    invocation.Proceed();
                    invocation.ReturnValue = InterceptAsync((dynamic)invocation.ReturnValue);
                }
                else
                {
                    InterceptSynchronous(invocation);
                }

                transactionScope.Complete();
            }
            catch (System.Exception)
            {
                transactionScope.Dispose();
                throw;
            }
        }
    }
}
