/*
 * Runs each intercepted call inside a TransactionScope that joins the ambient transaction or
 * creates a new one. The scope is completed only after the call succeeds. Synchronous methods
 * complete and dispose the scope inline. For async methods, the returned task is replaced by a
 * wrapper that awaits it and then completes, so a faulted task disposes the scope without
 * completing it.
 */
using System.Transactions;
using Castle.DynamicProxy;
using QUASATEC.Core.Interceptors;

namespace QUASATEC.Core.Aspects.Autofac.Transaction;

public sealed class TransactionAspect : MethodInterception
{
    // Fakat sadece birden fazla veritabanına işlem yaparken kullanıyoruz.
    // Bu durumda bize transaction scope lazım olabilir.
    // The scope flows into an async method's awaits and ends with its task.
    public override void Intercept(IInvocation invocation)
    {
        var transactionScope = new TransactionScope(TransactionScopeOption.Required, TransactionScopeAsyncFlowOption.Enabled);
        try
        {
            if (IsAsyncMethod(invocation.MethodInvocationTarget))
            {
                invocation.Proceed();
                // At runtime, dynamic dispatch picks the Task<T> overload for generic results, so
                // callers still receive their value. Other tasks use the Task overload.
                invocation.ReturnValue = CompleteWhenDone((dynamic)invocation.ReturnValue, transactionScope);
                return;
            }

            InterceptSynchronous(invocation);
            transactionScope.Complete();
            transactionScope.Dispose();
        }
        catch (System.Exception)
        {
            // Disposing without Complete rolls the transaction back, and the exception is rethrown
            // unchanged.
            transactionScope.Dispose();
            throw;
        }
    }

    private static async Task CompleteWhenDone(Task task, TransactionScope transactionScope)
    {
        using (transactionScope)
        {
            await task;
            transactionScope.Complete();
        }
    }

    private static async Task<T> CompleteWhenDone<T>(Task<T> task, TransactionScope transactionScope)
    {
        using (transactionScope)
        {
            var result = await task;
            transactionScope.Complete();
            return result;
        }
    }
}
