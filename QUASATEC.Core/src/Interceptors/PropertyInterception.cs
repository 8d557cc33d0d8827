using System.Reflection;
using Castle.DynamicProxy;

namespace QUASATEC.Core.Interceptors;

/// <summary>
/// Gives a copy of a method argument that is safe to log: values whose name is in the hide list
/// are replaced, and the real argument is never changed.
/// </summary>
public static class PropertyInterception
{
    public const string HiddenValue = "***";

    private static readonly MethodInfo MemberwiseCloneMethod =
        typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance)!;

    /// <summary>
    /// A simple argument whose parameter name is hidden becomes "***". For an object argument a
    /// shallow copy is returned in which the hidden properties are "***" (strings) or their default
    /// value (other types); nested objects are not searched. Names match case-insensitively.
    /// </summary>
    public static object PropertyValueHide(IInvocation invocation, int argIndex, string[] hideNames)
    {
        var argument = invocation.Arguments[argIndex];
        if (argument == null || hideNames == null || hideNames.Length == 0)
            return argument;

        var type = argument.GetType();
        if (IsSimple(type))
        {
            var parameterName = invocation.Method.GetParameters()[argIndex].Name;
            return hideNames.Contains(parameterName, StringComparer.OrdinalIgnoreCase) ? HiddenValue : argument;
        }

        var hiddenProperties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0 &&
                        hideNames.Contains(p.Name, StringComparer.OrdinalIgnoreCase))
            .ToList();

        if (hiddenProperties.Count == 0)
            return argument;

        var copy = MemberwiseCloneMethod.Invoke(argument, null);
        foreach (var property in hiddenProperties)
        {
            var hidden = property.PropertyType == typeof(string)
                ? HiddenValue
                : property.PropertyType.IsValueType ? Activator.CreateInstance(property.PropertyType) : null;
            property.SetValue(copy, hidden);
        }

        return copy;
    }

    private static bool IsSimple(Type type)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;
        return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
               type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(Guid) ||
               type == typeof(TimeSpan);
    }
}
