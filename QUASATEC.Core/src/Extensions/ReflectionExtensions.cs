/*
 * Reflection helpers: CreateDataTable makes one column per property, FillData adds one row of an
 * object's values to such a table, and two Assembly helpers read product name and version.
 */
using System.Data;
using System.Reflection;

namespace QUASATEC.Core.Extensions;

public static class ReflectionExtensions
{
    public static DataTable CreateDataTable(this PropertyInfo[] properties)
    {
        DataTable dataTable = new DataTable();
        foreach (PropertyInfo property in properties)
        {
            DataColumn dataColumn = new DataColumn
            {
                ColumnName = property.Name,
                DataType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType
            };
            dataTable.Columns.Add(dataColumn);
        }

        return dataTable;
    }

    public static void FillData(this PropertyInfo[] properties, DataTable dataTable, object o)
    {
        DataRow dataRow = dataTable.NewRow();
        foreach (PropertyInfo property in properties)
        {
            // Null values are stored as DBNull.Value; the column names must match the property
            // names CreateDataTable used.
            dataRow[property.Name] = property.GetValue(o, null) ?? DBNull.Value;
        }

        dataTable.Rows.Add(dataRow);
    }

    public static string AssemblyProduct(this Assembly assembly)
    {
        object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
        if (customAttributes == null || customAttributes.Length == 0) return string.Empty;

        return ((AssemblyProductAttribute)customAttributes[0]).Product;
    }

    public static Version AssemblyVersion(this Assembly assembly)
    {
        return assembly.GetName().Version;
    }
}
