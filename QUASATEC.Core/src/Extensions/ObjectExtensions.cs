/*
 * Helpers on any object: copying its public properties into a one-row DataTable through
 * ReflectionExtensions, writing a value as an SQL literal, and choosing a trimmed fallback string.
 */
using System.Data;
using System.Globalization;
using System.Reflection;

namespace QUASATEC.Core.Extensions;

public static class ObjectExtensions
{
    public static DataTable ConvertToDataTable(this object obj)
    {
        PropertyInfo[] properties = obj.GetType().GetProperties();
        DataTable dataTable = properties.CreateDataTable();
        properties.FillData(dataTable, obj);
        return dataTable;
    }

    public static string FormatSqlParameter(this object parameter)
    {
        // Inner single quotes are doubled, so O'Neil becomes 'O''Neil'; dates use a fixed pattern,
        // bools 1 or 0, other values invariant culture.
        return parameter switch
        {
            string stringParam => $"'{stringParam.Replace("'", "''")}'", 
            DateTime dateTimeParam => $"'{dateTimeParam:yyyy-MM-dd HH:mm:ss}'", 
            bool boolParam => boolParam ? "1" : "0", 
            _ => Convert.ToString(parameter, CultureInfo.InvariantCulture)!
        };
    }

    public static string IfNullEmptyString<T>(this T obj, string value = null)
    {
        if (obj == null && value == null) return string.Empty;
        // Only a non-blank string is returned itself; any other object, even a non-null number,
        // yields the trimmed fallback or an empty string.
        if (obj is string str && str.IsNotEmpty()) return str.Trim();
        if (value.IsEmpty()) return string.Empty;
        return value.Trim();
    }

    public static string IfNullEmptyString<T>(this T obj, Func<T, string> value = null)
    {
        if (obj == null && value == null) return string.Empty;
        if (obj is string str && str.IsNotEmpty()) return str.Trim();

        string fallback = value(obj);
        if (fallback.IsEmpty()) return string.Empty;
        return fallback.Trim();
    }
}
