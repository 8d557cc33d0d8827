// Stand-in for SQL Server (not a real server): catalog emulation on SQLite (sys.objects, sys.tables,
// sys.columns, sys.identity_columns, sys.extended_properties, INFORMATION_SCHEMA.COLUMNS/TABLES/PARAMETERS/ROUTINES,
// OBJECT_ID) and the user functions created with CREATE FUNCTION.
using System.Text;

namespace SqlServerStandIn.Engine;

internal static class Catalog
{
    const string UserTables = "m.type = 'table' AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!' AND m.name NOT LIKE '!_!_%' ESCAPE '!'";

    public static void Create(Database db, bool isNew)
    {
        db.Exec(@"CREATE TABLE IF NOT EXISTS __standin_info (note TEXT);
CREATE TABLE IF NOT EXISTS __standin_functions (name TEXT PRIMARY KEY COLLATE NOCASE, kind TEXT NOT NULL, definition TEXT);
CREATE TABLE IF NOT EXISTS __standin_params (specific_name TEXT COLLATE NOCASE, ordinal INTEGER, parameter_name TEXT, data_type TEXT, is_result TEXT);
CREATE TABLE IF NOT EXISTS __standin_identity (table_name TEXT COLLATE NOCASE, column_name TEXT COLLATE NOCASE);");
        if (isNew || db.Scalar("SELECT COUNT(*) FROM __standin_info") is long n && n == 0)
            db.Scalar("INSERT INTO __standin_info(note) VALUES (@n)", ("@n", "Stand-in for SQL Server (not a real server): SQLite file of database '" + db.Name + "' kept by the SqlServer stand-in."));
        // In these views, sys.extended_properties never has a row, whereas SQL Server lists
        // properties set with sp_addextendedproperty. sys.objects lists only tables and functions,
        // with ids taken from rowid, where SQL Server also lists views, procedures and
        // constraints. CHARACTER_MAXIMUM_LENGTH takes the first number inside the parentheses, so
        // decimal(18,2) reports 18, where SQL Server gives NULL for numeric types.
        db.Exec($@"
CREATE VIEW IF NOT EXISTS __sys_objects AS
  SELECT m.name COLLATE NOCASE AS name, m.rowid AS object_id, 'U' AS type, 'USER_TABLE' AS type_desc, 0 AS is_ms_shipped, 1 AS schema_id, 0 AS parent_object_id
  FROM sqlite_master m WHERE {UserTables}
  UNION ALL SELECT f.name, 1000000 + f.rowid, f.kind, CASE f.kind WHEN 'FN' THEN 'SQL_SCALAR_FUNCTION' ELSE 'SQL_TABLE_VALUED_FUNCTION' END, 0, 1, 0 FROM __standin_functions f;
CREATE VIEW IF NOT EXISTS __sys_tables AS
  SELECT m.name COLLATE NOCASE AS name, m.rowid AS object_id, 1 AS schema_id, 'U' AS type, 0 AS is_ms_shipped, 0 AS temporal_type, 0 AS is_memory_optimized
  FROM sqlite_master m WHERE {UserTables};
CREATE VIEW IF NOT EXISTS __sys_columns AS
  SELECT m.rowid AS object_id, p.name COLLATE NOCASE AS name, p.cid + 1 AS column_id, p.type AS type_name, CASE WHEN p.""notnull"" THEN 0 ELSE 1 END AS is_nullable
  FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE {UserTables};
CREATE VIEW IF NOT EXISTS __sys_identity_columns AS
  SELECT m.rowid AS object_id, i.column_name COLLATE NOCASE AS name FROM __standin_identity i JOIN sqlite_master m ON m.name = i.table_name COLLATE NOCASE;
CREATE VIEW IF NOT EXISTS __sys_extended_properties AS
  SELECT 0 AS major_id, 0 AS minor_id, 0 AS class, '' AS name, '' AS value WHERE 0;
CREATE VIEW IF NOT EXISTS __sys_schemas AS SELECT 'dbo' AS name, 1 AS schema_id;
CREATE VIEW IF NOT EXISTS __is_tables AS
  SELECT '{db.Name.Replace("'", "''")}' AS TABLE_CATALOG, 'dbo' COLLATE NOCASE AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE
  FROM sqlite_master m WHERE {UserTables};
CREATE VIEW IF NOT EXISTS __is_columns AS
  SELECT '{db.Name.Replace("'", "''")}' AS TABLE_CATALOG, 'dbo' COLLATE NOCASE AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME,
         p.cid + 1 AS ORDINAL_POSITION, CASE WHEN p.""notnull"" THEN 'NO' ELSE 'YES' END AS IS_NULLABLE,
         lower(CASE WHEN instr(p.type, '(') > 0 THEN substr(p.type, 1, instr(p.type, '(') - 1) WHEN p.type = 'INTEGER' THEN 'int' ELSE p.type END) AS DATA_TYPE,
         CASE WHEN instr(p.type, '(') > 0 THEN CAST(substr(p.type, instr(p.type, '(') + 1) AS INTEGER) END AS CHARACTER_MAXIMUM_LENGTH,
         p.dflt_value AS COLUMN_DEFAULT
  FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE {UserTables};
CREATE VIEW IF NOT EXISTS __is_parameters AS
  SELECT '{db.Name.Replace("'", "''")}' AS SPECIFIC_CATALOG, 'dbo' COLLATE NOCASE AS SPECIFIC_SCHEMA, specific_name COLLATE NOCASE AS SPECIFIC_NAME, ordinal AS ORDINAL_POSITION,
         CASE WHEN is_result = 'YES' THEN 'OUT' ELSE 'IN' END AS PARAMETER_MODE, is_result AS IS_RESULT, parameter_name AS PARAMETER_NAME, data_type AS DATA_TYPE
  FROM __standin_params;
CREATE VIEW IF NOT EXISTS __is_routines AS
  SELECT '{db.Name.Replace("'", "''")}' AS ROUTINE_CATALOG, 'dbo' COLLATE NOCASE AS ROUTINE_SCHEMA, name COLLATE NOCASE AS ROUTINE_NAME, name AS SPECIFIC_NAME, 'FUNCTION' AS ROUTINE_TYPE
  FROM __standin_functions;");
    }

    /// <summary>OBJECT_ID(name [, type]): the object's id or NULL.</summary>
    public static object ObjectId(Database db, string name, string type)
    {
        if (name == null) return null;
        var parts = name.Split('.');
        // Only the last part of a dotted name is looked up, so schema and database prefixes are
        // ignored. A temp-table name such as tempdb..#t gives NULL here, while SQL Server returns
        // the temporary table's id.
        string bare = parts[^1].Trim().Trim('[', ']', '"');
        if (bare.StartsWith('#')) return null;
        var row = db.Query("SELECT object_id, type FROM __sys_objects WHERE name = @n COLLATE NOCASE", ("@n", bare)).FirstOrDefault();
        if (row == null) return null;
        if (!string.IsNullOrWhiteSpace(type) && !string.Equals(((string)row[1]).Trim(), type.Trim(), StringComparison.OrdinalIgnoreCase)) return null;
        return row[0];
    }

    public static void RecordFunction(Database db, string name, string kind, string definition, IEnumerable<(string Name, string Type)> parameters, string returns)
    {
        db.Scalar("INSERT OR REPLACE INTO __standin_functions(name, kind, definition) VALUES (@n, @k, @d)", ("@n", name), ("@k", kind), ("@d", definition));
        db.Scalar("DELETE FROM __standin_params WHERE specific_name = @n", ("@n", name));
        if (kind == "FN") db.Scalar("INSERT INTO __standin_params VALUES (@n, 0, '', @t, 'YES')", ("@n", name), ("@t", returns));
        int i = 1;
        foreach (var (pn, pt) in parameters)
            db.Scalar("INSERT INTO __standin_params VALUES (@n, @o, @p, @t, 'NO')", ("@n", name), ("@o", (long)i++), ("@p", pn), ("@t", pt));
    }

    public static void CreateFunction(Database db, List<Tok> t)
    {
        var f = ParseFunction(t);
        if (ObjectId(db, f.Name, null) != null && !(t.Count > 2 && t[1].Is("OR")))
            throw new SqlErrorException($"There is already an object named '{f.Name}' in the database.", 2714);
        RecordFunction(db, f.Name, "FN", f.Definition, f.Params.Select(p => (p.Name, TypeName(p.Type))), TypeName(f.Returns));
        Register(db, f);
    }

    public static void DropFunction(Database db, string name)
    {
        db.Scalar("DELETE FROM __standin_functions WHERE name = @n", ("@n", name));
        db.Scalar("DELETE FROM __standin_params WHERE specific_name = @n", ("@n", name));
        db.UserFunctions.Remove(name);
    }

    static string TypeName(SqlTy t) => t == null ? "sql_variant" : t.Type switch
    {
        SqlType.NVarChar => "nvarchar", SqlType.UniqueIdentifier => "uniqueidentifier", SqlType.VarBinary => "varbinary",
        _ => t.Type.ToString().ToLowerInvariant()
    };

    public static void LoadUserFunctions(Database db)
    {
        foreach (var row in db.Query("SELECT definition FROM __standin_functions WHERE definition IS NOT NULL"))
        {
            var f = ParseFunction(Lexer.Tokenize((string)row[0]));
            Register(db, f);
        }
    }

    static void Register(Database db, UserFunction f)
    {
        db.UserFunctions[f.Name] = f;
        db.Conn.CreateFunction(f.Name, (object[] args) =>
        {
            var interp = new Interpreter(db, null);
            return interp.CallFunction(f, args ?? Array.Empty<object>());
        }, false);
    }

    /// <summary>CREATE FUNCTION [dbo.]name (@p type [= default], ...) RETURNS type [WITH ...] AS BEGIN ... END</summary>
    static UserFunction ParseFunction(List<Tok> t)
    {
        int i = 0;
        while (i < t.Count && !t[i].Is("FUNCTION")) i++;
        i++;
        string name = t[i].Text;
        while (i + 2 < t.Count && t[i + 1].Kind == TokKind.Dot) { i += 2; name = t[i].Text; }
        i++;
        var f = new UserFunction { Name = name };
        if (t[i].Kind == TokKind.LParen)
        {
            int c = Lexer.MatchParen(t, i);
            foreach (var a in Translator.SplitArgs(t, i, c))
            {
                if (a.Count == 0) continue;
                string pn = a[0].Text;
                int k = 1;
                if (k < a.Count && a[k].Is("AS")) k++;
                var sb = new StringBuilder();
                while (k < a.Count && !a[k].IsOp("=") && !a[k].Is("READONLY")) { sb.Append(a[k].Text); k++; }
                List<Tok> def = null;
                if (k < a.Count && a[k].IsOp("=")) def = a.Skip(k + 1).ToList();
                f.Params.Add((pn, SqlTy.Parse(sb.ToString()) ?? SqlTy.NVarChar, def));
            }
            i = c + 1;
        }
        if (!t[i].Is("RETURNS")) throw new SqlErrorException("Only scalar functions (RETURNS type) are supported by the stand-in.", 50000);
        i++;
        var rt = new StringBuilder(t[i].Text); i++;
        if (i < t.Count && t[i].Kind == TokKind.LParen) { int c = Lexer.MatchParen(t, i); for (int k = i; k <= c; k++) rt.Append(t[k].Text); i = c + 1; }
        f.Returns = SqlTy.Parse(rt.ToString());
        if (f.Returns == null) throw new SqlErrorException("Only scalar functions (RETURNS type) are supported by the stand-in.", 50000);
        while (i < t.Count && !t[i].Is("AS")) i++;
        i++;
        var body = t.GetRange(i, t.Count - i);
        f.Body = Parser.ParseBatch(body);
        f.Definition = Text(t);
        return f;
    }

    static string Text(List<Tok> t)
    {
        var sb = new StringBuilder();
        foreach (var x in t) { sb.Append(x.ToString()); sb.Append(x.Kind == TokKind.Semi ? '\n' : ' '); }
        return sb.ToString();
    }
}
