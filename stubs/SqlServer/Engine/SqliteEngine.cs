// Stand-in for SQL Server (not a real server): the SQLite back end. One SQLite file per database name,
// created on first use; all sessions of one database share one SQLite connection under one lock, so a
// session may write while another holds a transaction in the same request without "database is locked".
using System.Collections.Concurrent;
using System.Globalization;
using Microsoft.Data.Sqlite;
using SqlServerStandIn.Engine;

namespace SqlServerStandIn;

/// <summary>Holds one SQLite database per database name in a data folder (stand-in for SQL Server).</summary>
public sealed class SqliteEngine : ISqlEngine
{
    readonly string _folder;
    readonly ConcurrentDictionary<string, Database> _dbs = new(StringComparer.OrdinalIgnoreCase);

    public SqliteEngine(string dataFolder)
    {
        _folder = Path.GetFullPath(dataFolder);
        Directory.CreateDirectory(_folder);
    }

    public ISqlSession Open(string database)
    {
        if (string.IsNullOrWhiteSpace(database)) database = "master";
        foreach (var c in Path.GetInvalidFileNameChars())
            if (database.Contains(c)) throw new SqlErrorException($"Cannot open database \"{database}\" requested by the login. The login failed.", 4060, 11);
        var db = _dbs.GetOrAdd(database, n => new Database(n, Path.Combine(_folder, n + ".sqlite"), this));
        db.EnsureOpen();
        return new Session(db);
    }

    /// <summary>A second, read-only connection to another database of this engine (used by ERP functions that read the base catalog).</summary>
    internal SqliteConnection OpenReadOnly(string database)
    {
        var db = _dbs.GetOrAdd(database, n => new Database(n, Path.Combine(_folder, n + ".sqlite"), this));
        db.EnsureOpen();
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = db.FilePath, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString());
        c.Open();
        return c;
    }
}

/// <summary>One database: its SQLite connection, lock, catalog knowledge and transaction bookkeeping.</summary>
internal sealed class Database : ICatalogInfo
{
    public string Name { get; }
    public string FilePath { get; }
    public SqliteEngine Engine { get; }
    public readonly object Lock = new();
    public SqliteConnection Conn;
    public bool IsErp;
    bool _open;

    // transactions: counted per session; the SQLite transaction is open while any session holds one
    public readonly Dictionary<Session, int> TxCounts = new();
    public bool SqliteTxOpen;

    Dictionary<string, Dictionary<string, SqlTy>> _columns;
    Dictionary<string, SqlTy> _anyColumn;
    public readonly Dictionary<string, UserFunction> UserFunctions = new(StringComparer.OrdinalIgnoreCase);
    public readonly Dictionary<string, SqlTy> BuiltinScalarTypes = new(StringComparer.OrdinalIgnoreCase);
    public readonly Dictionary<string, List<Tok>> BuiltinTvfs = new(StringComparer.OrdinalIgnoreCase);

    public Database(string name, string path, SqliteEngine engine) { Name = name; FilePath = path; Engine = engine; }

    public static bool IsErpName(string name)
    {
        var n = name.ToLowerInvariant();
        if (n is "master" or "tempdb" or "model" or "msdb") return false;
        return !n.StartsWith("aldara", StringComparison.Ordinal);
    }

    public void EnsureOpen()
    {
        lock (Lock)
        {
            if (_open) return;
            bool isNew = !File.Exists(FilePath);
            Conn = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FilePath, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false, DefaultTimeout = 30 }.ToString());
            Conn.Open();
            Exec("PRAGMA journal_mode=WAL");
            Exec("PRAGMA busy_timeout=10000");
            Exec("PRAGMA foreign_keys=OFF");
            IsErp = IsErpName(Name);
            BuiltinFunctions.Register(this);
            if (IsErp) ErpFunctions.Register(this);
            Catalog.Create(this, isNew);
            if (IsErp) ErpSchema.Create(this);
            Catalog.LoadUserFunctions(this);
            _open = true;
        }
    }

    public void Exec(string sql)
    {
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    public object Scalar(string sql, params (string, object)[] ps)
    {
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
        var r = cmd.ExecuteScalar();
        return r is DBNull ? null : r;
    }

    public List<object[]> Query(string sql, params (string, object)[] ps)
    {
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, v ?? DBNull.Value);
        using var r = cmd.ExecuteReader();
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[r.FieldCount];
            for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
            rows.Add(row);
        }
        return rows;
    }

    public void SchemaChanged() { _columns = null; _anyColumn = null; }

    void LoadColumns()
    {
        if (_columns != null) return;
        var cols = new Dictionary<string, Dictionary<string, SqlTy>>(StringComparer.OrdinalIgnoreCase);
        var any = new Dictionary<string, SqlTy>(StringComparer.OrdinalIgnoreCase);
        foreach (var row in Query("SELECT m.name, p.name, p.type, m.type FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view') ORDER BY m.name, p.cid"))
        {
            string t = (string)row[0], c = (string)row[1], ty = row[2] as string;
            if ((string)row[3] == "view" && ty is "INTEGER" or "REAL" or "TEXT" or "BLOB" or "NUM" or "ANY" or "") ty = null;
            if (!cols.TryGetValue(t, out var d)) cols[t] = d = new Dictionary<string, SqlTy>(StringComparer.OrdinalIgnoreCase);
            var st = ty == "INTEGER" ? SqlTy.Int : SqlTy.Parse(ty);
            if (st == null) continue;
            d[c] = st;
            if (!t.StartsWith("__", StringComparison.Ordinal)) any.TryAdd(c, st);
        }
        _columns = cols; _anyColumn = any;
    }

    public bool IsTable(string name) { LoadColumns(); return _columns.ContainsKey(name); }
    public SqlTy ColumnType(string table, string column)
    {
        LoadColumns();
        return _columns.TryGetValue(table, out var d) && d.TryGetValue(column, out var t) ? t : null;
    }
    public SqlTy AnyColumnType(string column) { LoadColumns(); return _anyColumn.TryGetValue(column, out var t) ? t : null; }
    public List<Tok> TableFunction(string name) => BuiltinTvfs.TryGetValue(name, out var b) ? b : null;
    public SqlTy ScalarReturnType(string name)
    {
        if (UserFunctions.TryGetValue(name, out var f)) return f.Returns;
        return BuiltinScalarTypes.TryGetValue(name, out var t) ? t : null;
    }

    // ---- transactions
    public int TotalTx() => TxCounts.Values.Sum();

    public void Begin(Session s)
    {
        if (!SqliteTxOpen) { Exec("BEGIN"); SqliteTxOpen = true; }
        TxCounts[s] = (TxCounts.TryGetValue(s, out var n) ? n : 0) + 1;
    }

    // savepoints made with SAVE TRAN inside the open transaction (SQLite SAVEPOINT / ROLLBACK TO)
    readonly HashSet<string> SavePoints = new(StringComparer.OrdinalIgnoreCase);

    public void Save(Session s, string name)
    {
        if (!TxCounts.TryGetValue(s, out var n) || n == 0)
            throw new SqlErrorException("Cannot use SAVE TRANSACTION within a distributed transaction or without a transaction.", 628);
        Exec($"SAVEPOINT \"{name.Replace("\"", "\"\"")}\"");
        SavePoints.Add(name);
    }

    public bool RollbackToSavepoint(string name)
    {
        if (name == null || !SqliteTxOpen || !SavePoints.Contains(name)) return false;
        Exec($"ROLLBACK TO \"{name.Replace("\"", "\"\"")}\"");
        return true;
    }

    public void Commit(Session s)
    {
        if (!TxCounts.TryGetValue(s, out var n) || n == 0)
            throw new SqlErrorException("The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3902);
        TxCounts[s] = n - 1;
        if (TotalTx() == 0 && SqliteTxOpen) { Exec("COMMIT"); SqliteTxOpen = false; SavePoints.Clear(); }
    }

    public void Rollback(Session s)
    {
        if (!TxCounts.TryGetValue(s, out var n) || n == 0)
            throw new SqlErrorException("The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3903);
        // SQLite has one transaction per connection: a rollback undoes the shared transaction as a whole.
        foreach (var k in TxCounts.Keys.ToList()) TxCounts[k] = 0;
        if (SqliteTxOpen) { Exec("ROLLBACK"); SqliteTxOpen = false; SavePoints.Clear(); }
    }
}

/// <summary>A user function created with CREATE FUNCTION (kept in __standin_functions).</summary>
internal sealed class UserFunction
{
    public string Name;
    public List<(string Name, SqlTy Type, List<Tok> Default)> Params = new();
    public SqlTy Returns;
    public List<Stmt> Body;
    public string Definition;
}

/// <summary>One client connection's session on one database.</summary>
internal sealed class Session : ISqlSession
{
    readonly Database _db;
    internal bool NoCount;
    bool _disposed;

    public Session(Database db) { _db = db; }
    public string Database => _db.Name;

    public List<StatementResult> Execute(string sql, IReadOnlyList<Parameter> parameters)
    {
        lock (_db.Lock)
        {
            var interp = new Interpreter(_db, this);
            return interp.RunBatch(sql, parameters ?? Array.Empty<Parameter>());
        }
    }

    public void BeginTransaction() { lock (_db.Lock) _db.Begin(this); }
    public void Commit() { lock (_db.Lock) _db.Commit(this); }
    public void Rollback() { lock (_db.Lock) _db.Rollback(this); }
    public bool InTransaction { get { lock (_db.Lock) return _db.TxCounts.TryGetValue(this, out var n) && n > 0; } }
    internal int TranCount { get { return _db.TxCounts.TryGetValue(this, out var n) ? n : 0; } }

    public void Dispose()
    {
        if (_disposed) return;
        _disposed = true;
        lock (_db.Lock)
        {
            if (_db.TxCounts.TryGetValue(this, out var n) && n > 0) _db.Rollback(this);
            _db.TxCounts.Remove(this);
        }
    }
}
