// Stand-in for SQL Server (not a real server): the contract between the protocol front end (Tds/)
// and the SQLite back end (Engine/). See README, "Stand-ins".
namespace SqlServerStandIn;

/// <summary>SQL Server types the stand-in sends back and receives as parameters.</summary>
public enum SqlType { TinyInt, SmallInt, Int, BigInt, Bit, Float, Real, Decimal, DateTime, DateTime2, Date, UniqueIdentifier, NVarChar, VarBinary }

/// <summary>One result column. MaxLength in characters for NVarChar (-1 = max).</summary>
public sealed record ColumnInfo(string Name, SqlType Type, int Precision = 0, int Scale = 0, int MaxLength = -1);

/// <summary>One result set. Row values are null or byte, short, int, long, bool, double, float, decimal, DateTime, Guid, string, byte[].</summary>
public sealed class ResultSet
{
    public List<ColumnInfo> Columns { get; } = new();
    public List<object[]> Rows { get; } = new();
}

/// <summary>A parameter of an sp_executesql call; Name includes the leading '@'. Value is null for NULL.</summary>
public sealed record Parameter(string Name, SqlType Type, object Value);

/// <summary>A statement's outcome: a result set, or a row count (DONE token with count) when RowCount is set.</summary>
public sealed class StatementResult
{
    public ResultSet ResultSet { get; init; }
    public int? RowCount { get; init; }
}

/// <summary>Raised for an error the client must see as a SqlException.</summary>
public sealed class SqlErrorException : Exception
{
    public int Number { get; }
    public byte Severity { get; }
    public byte State { get; }
    /// <summary>What the batch produced before the error.</summary>
    public List<StatementResult> Partial { get; } = new();
    public SqlErrorException(string message, int number = 50000, byte severity = 16, byte state = 1) : base(message)
    { Number = number; Severity = severity; State = state; }
}

/// <summary>One client connection's session on one database.</summary>
public interface ISqlSession : IDisposable
{
    string Database { get; }
    /// <summary>Runs a T-SQL batch (parameters empty for a plain batch, filled for sp_executesql).</summary>
    List<StatementResult> Execute(string sql, IReadOnlyList<Parameter> parameters);
    /// <summary>Transaction-manager requests; a batch may also open/close transactions with BEGIN TRAN/COMMIT/ROLLBACK.</summary>
    void BeginTransaction();
    void Commit();
    void Rollback();
    bool InTransaction { get; }
}

/// <summary>Holds one SQLite database per database name in a data folder.</summary>
public interface ISqlEngine
{
    /// <summary>Opens a session; creates the database on first use. Throws SqlErrorException for an unknown name only if it cannot be created.</summary>
    ISqlSession Open(string database);
}
