using System.Reflection;
using Castle.DynamicProxy;

namespace QUASATEC.Core.Interceptors;

/// <summary>
/// Runs OnBefore, the method, then OnSuccess or OnException, and always OnAfter. For methods that
/// return a Task the last three run when the task finishes, not when the method returns.
/// </summary>
public abstract class MethodInterception : MethodInterceptionBaseAttribute
{
    private static readonly MethodInfo AwaitWithResultMethod =
        typeof(MethodInterception).GetMethod(nameof(AwaitWithResult), BindingFlags.NonPublic | BindingFlags.Instance)!;

    protected virtual void OnBefore(IInvocation invocation)
    {
    }

    protected virtual void OnAfter(IInvocation invocation)
    {
    }

    protected virtual void OnException(IInvocation invocation, System.Exception e)
    {
    }

    protected virtual void OnSuccess(IInvocation invocation)
    {
    }

    public override void Intercept(IInvocation invocation)
    {
        if (!IsAsyncMethod(invocation.Method))
        {
            InterceptSynchronous(invocation);
            return;
        }

        OnBefore(invocation);
        try
        {
            invocation.Proceed();
        }
        catch (System.Exception e)
        {
            // The method failed before it produced a task.
            OnException(invocation, e);
            OnAfter(invocation);
            throw;
        }

        invocation.ReturnValue = InterceptAsync(invocation.ReturnValue, invocation);
    }

    protected void InterceptSynchronous(IInvocation invocation)
    {
        OnBefore(invocation);
        try
        {
            invocation.Proceed();
            OnSuccess(invocation);
        }
        catch (System.Exception e)
        {
            OnException(invocation, e);
            throw;
        }
        finally
        {
            OnAfter(invocation);
        }
    }

    /// <summary>
    /// True for methods declared to return Task or Task&lt;T&gt;.
    /// </summary>
    protected bool IsAsyncMethod(MethodInfo method)
    {
        var returnType = method.ReturnType;
        return returnType == typeof(Task) ||
               (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>));
    }

    /// <summary>
    /// Wraps a returned task so that it is awaited; the result has the same Task&lt;T&gt; type as
    /// the task given, so it can replace the invocation's return value.
    /// </summary>
    private object InterceptAsync(object returnValue, IInvocation invocation)
    {
        if (returnValue is not Task task)
            return returnValue;

        var resultType = GetTaskResultType(invocation.Method.ReturnType);
        if (resultType == null)
            return AwaitWithoutResult(task, invocation);

        return AwaitWithResultMethod.MakeGenericMethod(resultType).Invoke(this, new object[] { task, invocation });
    }

    /// <summary>
    /// T of a method declared to return Task&lt;T&gt;; null for a plain Task.
    /// </summary>
    private static Type GetTaskResultType(Type type) => type.IsGenericType ? type.GetGenericArguments()[0] : null;

    private async Task AwaitWithoutResult(Task task, IInvocation invocation)
    {
        try
        {
            await task.ConfigureAwait(false);
            OnSuccess(invocation);
        }
        catch (System.Exception e)
        {
            OnException(invocation, e);
            throw;
        }
        finally
        {
            OnAfter(invocation);
        }
    }

    private async Task<T> AwaitWithResult<T>(Task<T> task, IInvocation invocation)
    {
        try
        {
            var result = await task.ConfigureAwait(false);
            OnSuccess(invocation);
            return result;
        }
        catch (System.Exception e)
        {
            OnException(invocation, e);
            throw;
        }
        finally
        {
            OnAfter(invocation);
        }
    }
}
