/*
 * Reflection helpers: a shallow property copy between two objects, an async-return check, and
 * reassignment through a ref parameter.
 */
using System.Reflection;

namespace QUASATEC.Core.Utilities;

#nullable disable
public static class ReflectionTools
{
    public static void CopyClass<T>(T copyFrom, T copyTo)
    {
        if (copyFrom is null || copyTo is null)
            throw new Exception("Parametreler tanımsız olmamalıdır.");
        // Properties are taken from the runtime type of copyFrom. Reference-type values are shared
        // between the two objects, not cloned.
        var properties = copyFrom.GetType().GetProperties().Where(prop => prop.CanRead && prop.CanWrite);
        foreach (var prop in properties)
        {
            var copyFromValue = prop.GetValue(copyFrom);
            prop.SetValue(copyTo, copyFromValue);
        }
    }
    
    public static bool IsAsyncMethod(MethodInfo method)
    {
        // Only Task and Task<T> count as async; ValueTask and other awaitable types return false.
        return method.ReturnType == typeof(Task) ||
               (method.ReturnType.IsGenericType && method.ReturnType.GetGenericTypeDefinition() == typeof(Task<>));
    }  
    
    /// <summary>
    /// Assigns through ref, so the caller's variable itself now holds the new value.
    /// </summary>
    public static void ChangeReference<T>(ref T old, T @new)
    {
        old = @new;
    }
}
