namespace QUASATEC.Core.Attributes;

/// <summary>
/// Names the database object (for example the ERP's TBL… definition) that an entity class stands
/// for. It is descriptive only: MapEntity is always given the table name explicitly.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
public sealed class DatabaseObjectAttribute : Attribute
{
    public DatabaseObjectAttribute(string tableName)
    {
        TableName = tableName;
    }

    public string TableName { get; }
}
