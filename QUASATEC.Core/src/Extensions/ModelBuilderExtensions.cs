using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using QUASATEC.Core.Attributes;

namespace QUASATEC.Core.Extensions;

public static class ModelBuilderExtensions
{
    private const string ColumnQuery = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @table";

    /// <summary>
    /// Maps TEntity to an existing table: sets the table and the key, maps every property that has
    /// a column of the same name (matched case-insensitively) and ignores the rest, including
    /// navigations, which a relationship configured afterwards maps again. The table's column names
    /// are read once per table over the given connection and kept in columnCache. When the table
    /// has no columns (not found) nothing is ignored and the list is not kept.
    /// </summary>
    public static ModelBuilder MapEntity<TEntity>(this ModelBuilder modelBuilder, string table,
        Expression<Func<TEntity, object>> key, string connectionString,
        Dictionary<string, List<string>> columnCache) where TEntity : class
    {
        var columns = GetColumns(table, connectionString, columnCache);
        var entity = modelBuilder.Entity<TEntity>();
        entity.ToTable(table);

        if (columns.Count > 0)
        {
            var columnsByName = columns
                .GroupBy(x => x, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(x => x.Key, x => x.First(), StringComparer.OrdinalIgnoreCase);

            var properties = typeof(TEntity).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0);

            foreach (var property in properties)
            {
                if (property.GetCustomAttribute<IgnoreAttribute>() == null &&
                    columnsByName.TryGetValue(property.Name, out var column) &&
                    property.CanRead && property.CanWrite)
                    entity.Property(property.Name).HasColumnName(column);
                else
                    entity.Ignore(property.Name);
            }
        }

        entity.HasKey(key);
        return modelBuilder;
    }

    private static List<string> GetColumns(string table, string connectionString, Dictionary<string, List<string>> columnCache)
    {
        lock (columnCache)
        {
            if (columnCache.TryGetValue(table, out var cached))
                return cached;

            var columns = new List<string>();
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(ColumnQuery, connection))
            {
                command.Parameters.Add(new SqlParameter("@table", System.Data.SqlDbType.NVarChar, 128) { Value = table });
                connection.Open();
                using var reader = command.ExecuteReader();
                while (reader.Read())
                    columns.Add(reader.GetString(0));
            }

            if (columns.Count > 0)
                columnCache[table] = columns;

            return columns;
        }
    }

    /// <summary>
    /// Registers every static method of T marked [DbFunction] so LINQ can translate calls to it,
    /// using the name and schema the attribute gives.
    /// </summary>
    public static ModelBuilder RegisterDbFunctions<T>(this ModelBuilder modelBuilder)
    {
        var methods = typeof(T).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
            .Select(m => new { Method = m, Attribute = m.GetCustomAttribute<DbFunctionAttribute>() })
            .Where(x => x.Attribute != null);

        foreach (var item in methods)
        {
            var function = modelBuilder.HasDbFunction(item.Method);
            if (!string.IsNullOrEmpty(item.Attribute.Name)) function.HasName(item.Attribute.Name);
            if (!string.IsNullOrEmpty(item.Attribute.Schema)) function.HasSchema(item.Attribute.Schema);
        }

        return modelBuilder;
    }
}
