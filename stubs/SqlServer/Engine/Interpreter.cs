// Stand-in for SQL Server (not a real server): parser and interpreter of T-SQL batches
// (DECLARE/SET variables, IF/ELSE, BEGIN/END, TRY/CATCH, transactions, EXEC('...'), RAISERROR, RETURN)
// on top of the statement translator.
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn.Engine;

internal abstract class Stmt { }
internal sealed class BlockStmt : Stmt { public List<Stmt> Body = new(); }
internal sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
internal sealed class DeclareStmt : Stmt { public List<(string Name, SqlTy Type, List<Tok> Init)> Vars = new(); }
internal sealed class SetVarStmt : Stmt { public string Name; public string Op; public List<Tok> Expr; }
internal sealed class SetOptionStmt : Stmt { public List<Tok> Tokens; }
internal sealed class TranStmt : Stmt { public string Kind; public string Name; }
internal sealed class TryStmt : Stmt { public BlockStmt Try, Catch; }
internal sealed class ExecStmt : Stmt { public List<Tok> Expr; }
internal sealed class RaiserrorStmt : Stmt { public List<List<Tok>> Args; }
internal sealed class ReturnStmt : Stmt { public List<Tok> Expr; }
internal sealed class PrintStmt : Stmt { public List<Tok> Expr; }
internal sealed class SqlStmt : Stmt { public List<Tok> Tokens; }
internal sealed class CreateFunctionStmt : Stmt { public List<Tok> Tokens; }

internal sealed class Parser
{
    static readonly HashSet<string> StartWords = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "INSERT", "UPDATE", "DELETE", "MERGE", "DECLARE", "SET", "IF", "BEGIN", "END", "ELSE", "COMMIT", "ROLLBACK", "EXEC", "EXECUTE",
        "RAISERROR", "RETURN", "PRINT", "WHILE", "CREATE", "DROP", "ALTER", "TRUNCATE", "GOTO", "BREAK", "CONTINUE", "THROW", "USE", "SAVE"
    };
    readonly List<Tok> _t;
    int _i;
    public Parser(List<Tok> t) { _t = t; }

    public static List<Stmt> ParseBatch(List<Tok> t)
    {
        var p = new Parser(t);
        var list = new List<Stmt>();
        while (true)
        {
            p.SkipSemis();
            if (p._i >= t.Count) break;
            int before = p._i;
            list.Add(p.Statement());
            if (p._i == before) throw new SqlErrorException($"Incorrect syntax near '{t[before].Text}'.", 102, 15);
        }
        return list;
    }

    void SkipSemis() { while (_i < _t.Count && _t[_i].Kind == TokKind.Semi) _i++; }
    bool At(string w, int off = 0) => _i + off < _t.Count && _t[_i + off].Is(w);

    Stmt Statement()
    {
        SkipSemis();
        var x = _t[_i];
        if (x.Is("BEGIN"))
        {
            if (At("TRY", 1))
            {
                _i += 2;
                var tryB = Until("TRY");
                if (!At("BEGIN") || !At("CATCH", 1)) throw new SqlErrorException("Incorrect syntax: BEGIN CATCH expected.", 102, 15);
                _i += 2;
                var catchB = Until("CATCH");
                return new TryStmt { Try = tryB, Catch = catchB };
            }
            if (At("TRAN", 1) || At("TRANSACTION", 1) || At("DISTRIBUTED", 1))
            {
                _i += At("DISTRIBUTED", 1) ? 3 : 2;
                SkipTranName();
                return new TranStmt { Kind = "BEGIN" };
            }
            _i++;
            return Until(null);
        }
        if (x.Is("COMMIT") || x.Is("ROLLBACK"))
        {
            _i++;
            if (At("TRAN") || At("TRANSACTION") || At("WORK")) _i++;
            int name = _i;
            SkipTranName();
            return new TranStmt { Kind = x.Text.ToUpperInvariant(), Name = _i > name ? _t[name].Text : null };
        }
        // SAVE TRAN name (EF's savepoint inside a transaction); ROLLBACK TRAN name then returns to it
        if (x.Is("SAVE") && (At("TRAN", 1) || At("TRANSACTION", 1)))
        {
            _i += 2;
            int name = _i;
            SkipTranName();
            return new TranStmt { Kind = "SAVE", Name = _i > name ? _t[name].Text : "" };
        }
        if (x.Is("IF"))
        {
            _i++;
            var cond = Expr(false);
            var then = Statement();
            SkipSemis();
            Stmt els = null;
            if (At("ELSE")) { _i++; els = Statement(); }
            return new IfStmt { Cond = cond, Then = then, Else = els };
        }
        if (x.Is("DECLARE"))
        {
            _i++;
            var d = new DeclareStmt();
            while (_i < _t.Count && _t[_i].Kind == TokKind.Variable)
            {
                string name = _t[_i++].Text;
                if (At("AS")) _i++;
                if (At("TABLE")) throw new SqlErrorException("Table variables are not supported by the stand-in.", 50000);
                var sb = new StringBuilder(_t[_i++].Text);
                if (_i < _t.Count && _t[_i].Kind == TokKind.LParen)
                {
                    int c = Lexer.MatchParen(_t, _i);
                    for (int k = _i; k <= c; k++) sb.Append(_t[k].Text);
                    _i = c + 1;
                }
                List<Tok> init = null;
                if (_i < _t.Count && _t[_i].IsOp("=")) { _i++; init = Expr(true); }
                d.Vars.Add((name, SqlTy.Parse(sb.ToString()) ?? SqlTy.NVarChar, init));
                if (_i < _t.Count && _t[_i].Kind == TokKind.Comma) { _i++; continue; }
                break;
            }
            return d;
        }
        if (x.Is("SET"))
        {
            _i++;
            if (_i < _t.Count && _t[_i].Kind == TokKind.Variable)
            {
                string name = _t[_i++].Text;
                string op = _t[_i].Text; _i++;
                return new SetVarStmt { Name = name, Op = op, Expr = Expr(false) };
            }
            return new SetOptionStmt { Tokens = Expr(false) };
        }
        if (x.Is("EXEC") || x.Is("EXECUTE"))
        {
            _i++;
            if (_i < _t.Count && _t[_i].Kind == TokKind.LParen)
            {
                int c = Lexer.MatchParen(_t, _i);
                var e = _t.GetRange(_i + 1, c - _i - 1);
                _i = c + 1;
                return new ExecStmt { Expr = e };
            }
            throw new SqlErrorException("Only EXEC('...') is supported by the stand-in.", 50000);
        }
        if (x.Is("RAISERROR"))
        {
            _i++;
            int c = Lexer.MatchParen(_t, _i);
            var args = Translator.SplitArgs(_t, _i, c);
            _i = c + 1;
            if (At("WITH")) { _i++; while (At("NOWAIT") || At("LOG") || At("SETERROR") || (_i < _t.Count && _t[_i].Kind == TokKind.Comma)) _i++; }
            return new RaiserrorStmt { Args = args };
        }
        if (x.Is("RETURN")) { _i++; return new ReturnStmt { Expr = Expr(false) }; }
        if (x.Is("PRINT")) { _i++; return new PrintStmt { Expr = Expr(false) }; }
        if (x.Is("CREATE") && (At("FUNCTION", 1) || (At("OR", 1) && At("ALTER", 2))))
        {
            var toks = _t.GetRange(_i, _t.Count - _i);
            _i = _t.Count;
            return new CreateFunctionStmt { Tokens = toks };
        }
        return new SqlStmt { Tokens = Sql() };
    }

    void SkipTranName()
    {
        if (_i < _t.Count && (_t[_i].Kind == TokKind.Quoted || _t[_i].Kind == TokKind.Variable || (_t[_i].Kind == TokKind.Word && !StartWords.Contains(_t[_i].Text)))) _i++;
    }

    BlockStmt Until(string second)
    {
        var b = new BlockStmt();
        while (true)
        {
            SkipSemis();
            if (_i >= _t.Count) throw new SqlErrorException("Incorrect syntax near the end of the batch: END expected.", 102, 15);
            if (At("END") && (second == null || At(second, 1))) { _i += second == null ? 1 : 2; return b; }
            b.Body.Add(Statement());
        }
    }

    /// <summary>An expression: tokens up to ';' or the start of the next statement (CASE..END and parentheses kept whole).</summary>
    List<Tok> Expr(bool stopAtComma)
    {
        var res = new List<Tok>();
        int d = 0, cs = 0;
        for (; _i < _t.Count; _i++)
        {
            var x = _t[_i];
            if (x.Kind == TokKind.LParen) d++;
            else if (x.Kind == TokKind.RParen) d--;
            else if (d == 0)
            {
                if (x.Kind == TokKind.Semi) break;
                if (stopAtComma && x.Kind == TokKind.Comma) break;
                if (x.Is("CASE")) cs++;
                else if (x.Is("END") && cs > 0) { cs--; res.Add(x); continue; }
                else if (cs == 0 && x.Kind == TokKind.Word && StartWords.Contains(x.Text)) break;
            }
            res.Add(x);
        }
        return res;
    }

    /// <summary>A SQL statement (SELECT/INSERT/UPDATE/DELETE/MERGE/DDL).</summary>
    List<Tok> Sql()
    {
        var res = new List<Tok>();
        string kind = _t[_i].Text.ToUpperInvariant();
        bool valuesSeen = false, selectSeen = kind == "SELECT";
        int d = 0, cs = 0;
        for (; _i < _t.Count; _i++)
        {
            var x = _t[_i];
            if (x.Kind == TokKind.LParen) d++;
            else if (x.Kind == TokKind.RParen) d--;
            else if (d == 0)
            {
                if (x.Kind == TokKind.Semi) break;
                if (x.Is("CASE")) cs++;
                else if (x.Is("END") && cs > 0) { cs--; res.Add(x); continue; }
                else if (res.Count > 0 && cs == 0 && x.Kind == TokKind.Word && (StartWords.Contains(x.Text) || x.Is("WITH")))
                {
                    if (kind == "MERGE") { res.Add(x); continue; }
                    var prev = res[^1];
                    if (x.Is("WITH")) { res.Add(x); continue; }
                    if (x.Is("SELECT") && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT"))) { res.Add(x); continue; }
                    if (x.Is("SELECT") && kind == "INSERT" && !valuesSeen && !selectSeen) { selectSeen = true; res.Add(x); continue; }
                    if (x.Is("SET") && kind == "UPDATE") { res.Add(x); continue; }
                    if (kind == "CREATE" || kind == "ALTER" || kind == "DROP")
                    {
                        // DDL: only a new statement keyword at the start of a line-like position ends it
                        if (!(x.Is("SELECT") || x.Is("INSERT") || x.Is("UPDATE") || x.Is("DELETE") || x.Is("IF") || x.Is("CREATE") || x.Is("DECLARE") || x.Is("EXEC") || x.Is("BEGIN") || x.Is("END") || x.Is("ELSE") || x.Is("ALTER") || x.Is("DROP") || x.Is("SET"))) { res.Add(x); continue; }
                    }
                    break;
                }
                if (x.Is("VALUES")) valuesSeen = true;
            }
            res.Add(x);
        }
        return res;
    }
}

internal sealed class ReturnSignal : Exception { public object Value; public ReturnSignal(object v) { Value = v; } }

internal sealed class Interpreter
{
    sealed class Var { public SqlTy Type; public object Value; }

    readonly Database _db;
    readonly Session _session;
    readonly Dictionary<string, Var> _vars = new(StringComparer.OrdinalIgnoreCase);
    readonly List<StatementResult> _results = new();
    long _rowcount;
    SqlErrorException _error;

    public Interpreter(Database db, Session session) { _db = db; _session = session; }

    public List<StatementResult> RunBatch(string sql, IReadOnlyList<Parameter> ps)
    {
        foreach (var p in ps)
        {
            var ty = p.Type == SqlType.Real ? SqlTy.Float : new SqlTy(p.Type);
            _vars[p.Name.StartsWith('@') ? p.Name : "@" + p.Name] = new Var { Type = ty, Value = Values.Coerce(Values.ToStorage(p.Value), ty) };
        }
        var stmts = Parser.ParseBatch(Lexer.Tokenize(sql));
        try
        {
            foreach (var s in stmts) Run(s);
        }
        catch (SqlErrorException e) { e.Partial.AddRange(_results); throw; }
        catch (SqliteException e) { var x = Map(e); x.Partial.AddRange(_results); throw x; }
        catch (ReturnSignal) { }
        return _results;
    }

    /// <summary>Runs the body of a user function with the given SQLite arguments.</summary>
    public object CallFunction(UserFunction f, object[] args)
    {
        for (int k = 0; k < f.Params.Count; k++)
        {
            var p = f.Params[k];
            object v;
            if (k < args.Length && !(args[k] is string s && s == "\u0001DEFAULT")) v = args[k];
            else v = p.Default != null ? Eval(p.Default).Value : null;
            _vars[p.Name] = new Var { Type = p.Type, Value = Values.Coerce(v is DBNull ? null : v, p.Type) };
        }
        try { foreach (var s in f.Body) Run(s); }
        catch (ReturnSignal r) { return Values.Coerce(r.Value, f.Returns); }
        return null;
    }

    static SqlErrorException Map(SqliteException e)
    {
        string m = e.Message;
        int i = m.IndexOf("'", StringComparison.Ordinal);
        string text = e.SqliteErrorCode == 19 && m.Contains("UNIQUE") ? "Violation of UNIQUE KEY constraint. Cannot insert duplicate key. " + m
            : m.Contains("no such table") ? "Invalid object name: " + m
            : m.Contains("no such column") ? "Invalid column name: " + m : m;
        int number = e.SqliteErrorCode == 19 && m.Contains("UNIQUE") ? 2627 : e.SqliteErrorCode == 19 && m.Contains("FOREIGN") ? 547 : e.SqliteErrorCode == 19 ? 515
            : m.Contains("no such table") ? 208 : m.Contains("no such column") ? 207 : m.Contains("syntax error") ? 102 : 50000;
        return new SqlErrorException(text, number, 16, 1);
    }

    SqlTy VarType(string name) => _vars.TryGetValue(name, out var v) ? v.Type : null;

    void Run(Stmt s)
    {
        switch (s)
        {
            case BlockStmt b: foreach (var x in b.Body) Run(x); break;
            case IfStmt f:
                if (Cond(f.Cond)) Run(f.Then); else if (f.Else != null) Run(f.Else);
                break;
            case DeclareStmt d:
                foreach (var (name, ty, init) in d.Vars)
                {
                    object v = init != null ? Values.Coerce(Eval(init).Value, ty) : null;
                    _vars[name] = new Var { Type = ty, Value = v };
                }
                break;
            case SetVarStmt sv:
                {
                    if (!_vars.TryGetValue(sv.Name, out var v)) throw new SqlErrorException($"Must declare the scalar variable \"{sv.Name}\".", 137, 15);
                    object val = Eval(sv.Expr).Value;
                    if (sv.Op != "=")
                    {
                        var cur = v.Value;
                        val = sv.Op switch
                        {
                            "+=" => v.Type.IsString ? (cur as string ?? "") + val : Values.ToDouble(cur) + Values.ToDouble(val),
                            "-=" => Values.ToDouble(cur) - Values.ToDouble(val),
                            "*=" => Values.ToDouble(cur) * Values.ToDouble(val),
                            "/=" => Values.ToDouble(cur) / Values.ToDouble(val),
                            _ => val
                        };
                    }
                    v.Value = Values.Coerce(val, v.Type);
                    _rowcount = 1;
                    break;
                }
            case SetOptionStmt so:
                if (so.Tokens.Count >= 2 && so.Tokens[0].Is("NOCOUNT") && _session != null) _session.NoCount = so.Tokens[1].Is("ON");
                break;
            case TranStmt tr:
                if (_session == null) throw new SqlErrorException("Invalid use of a side-effecting operator within a function.", 443);
                if (tr.Kind == "BEGIN") _db.Begin(_session);
                else if (tr.Kind == "SAVE") _db.Save(_session, tr.Name);
                else if (tr.Kind == "ROLLBACK" && _db.RollbackToSavepoint(tr.Name)) { }
                else if (tr.Kind == "COMMIT") _db.Commit(_session);
                else _db.Rollback(_session);
                break;
            case TryStmt ts:
                try { Run(ts.Try); }
                catch (Exception e) when (e is SqlErrorException or SqliteException)
                {
                    _error = e as SqlErrorException ?? Map((SqliteException)e);
                    Run(ts.Catch);
                }
                break;
            case ExecStmt ex:
                {
                    var text = Values.ToClient(Eval(ex.Expr).Value, SqlTy.NVarChar) as string ?? "";
                    var inner = new Interpreter(_db, _session);
                    try { _results.AddRange(inner.RunBatch(text, Array.Empty<Parameter>())); }
                    catch (SqlErrorException e) { _results.AddRange(e.Partial); e.Partial.Clear(); throw; }
                    break;
                }
            case RaiserrorStmt re:
                {
                    var msg = re.Args.Count > 0 ? Values.ToClient(Eval(re.Args[0]).Value, SqlTy.NVarChar) as string ?? "" : "";
                    int sev = re.Args.Count > 1 ? (int)Values.ToDouble(Eval(re.Args[1]).Value) : 16;
                    int state = re.Args.Count > 2 ? (int)Values.ToDouble(Eval(re.Args[2]).Value) : 1;
                    for (int k = 3; k < re.Args.Count; k++)
                    {
                        var a = Values.ToClient(Eval(re.Args[k]).Value, SqlTy.NVarChar) as string ?? "(null)";
                        int pos = msg.IndexOf('%');
                        while (pos >= 0 && pos + 1 < msg.Length && msg[pos + 1] == '%') pos = msg.IndexOf('%', pos + 2);
                        if (pos < 0) break;
                        int end = pos + 1;
                        while (end < msg.Length && !char.IsLetter(msg[end])) end++;
                        msg = msg.Substring(0, pos) + a + msg.Substring(Math.Min(end + 1, msg.Length));
                    }
                    if (sev >= 11) throw new SqlErrorException(msg, 50000, (byte)Math.Clamp(sev, 0, 25), (byte)Math.Clamp(state, 0, 255));
                    break;
                }
            case ReturnStmt rs: throw new ReturnSignal(rs.Expr.Count > 0 ? Eval(rs.Expr).Value : null);
            case PrintStmt: break;
            case CreateFunctionStmt cf: Catalog.CreateFunction(_db, cf.Tokens); break;
            case SqlStmt q: RunSql(q.Tokens); break;
        }
    }

    bool Cond(List<Tok> cond)
    {
        var t = new List<Tok> { new Tok(TokKind.Word, "SELECT"), new Tok(TokKind.Word, "CASE"), new Tok(TokKind.Word, "WHEN"), new Tok(TokKind.LParen, "(") };
        t.AddRange(cond);
        t.Add(new Tok(TokKind.RParen, ")"));
        t.AddRange(new[] { new Tok(TokKind.Word, "THEN"), new Tok(TokKind.Number, "1"), new Tok(TokKind.Word, "ELSE"), new Tok(TokKind.Number, "0"), new Tok(TokKind.Word, "END") });
        var (v, _) = Eval(t, raw: true);
        return Values.IsTrue(v);
    }

    (object Value, SqlTy Type) Eval(List<Tok> expr, bool raw = false)
    {
        // constant shortcut
        if (!raw && expr.Count == 1)
        {
            var x = expr[0];
            if (x.Kind == TokKind.String) return (x.Text, SqlTy.NVarChar);
            if (x.Kind == TokKind.Variable && !x.Text.StartsWith("@@")) return _vars.TryGetValue(x.Text, out var v) ? (v.Value, v.Type) : throw new SqlErrorException($"Must declare the scalar variable \"{x.Text}\".", 137, 15);
            if (x.Is("NULL")) return (null, null);
        }
        List<Tok> t;
        if (raw) t = expr;
        else { t = new List<Tok> { new Tok(TokKind.Word, "SELECT") }; t.AddRange(expr); }
        var tr = new Translator(_db, VarType).Translate(t);
        using var cmd = Command(tr);
        if (Environment.GetEnvironmentVariable("STANDIN_SQL_TRACE") == "1") Console.Error.WriteLine("[sqlite-eval] " + tr.Sql);
        using var r = cmd.ExecuteReader();
        object val = null;
        if (r.Read()) val = r.IsDBNull(0) ? null : r.GetValue(0);
        return (val, tr.Columns != null && tr.Columns.Count > 0 ? tr.Columns[0].Hint : null);
    }

    SqliteCommand Command(Translated tr)
    {
        var cmd = _db.Conn.CreateCommand();
        cmd.CommandText = tr.Sql;
        foreach (var v in tr.Variables)
        {
            object val;
            switch (v)
            {
                case "@__rowcount": val = _rowcount; break;
                case "@__trancount": val = (long)(_session?.TranCount ?? 0); break;
                case "@__error": val = (long)(_error?.Number ?? 0); break;
                case "@__error_message": val = _error?.Message; break;
                case "@__error_severity": val = _error == null ? null : (long)_error.Severity; break;
                case "@__error_state": val = _error == null ? null : (long)_error.State; break;
                case "@__error_number": val = _error == null ? null : (long)_error.Number; break;
                default:
                    if (!_vars.TryGetValue(v, out var var)) throw new SqlErrorException($"Must declare the scalar variable \"{v}\".", 137, 15);
                    val = var.Value;
                    break;
            }
            cmd.Parameters.AddWithValue(v, val ?? DBNull.Value);
        }
        return cmd;
    }

    void RunSql(List<Tok> t)
    {
        if (t.Count == 0) return;
        var first = t[0];
        if (first.Is("MERGE")) { RunMerge(t); return; }
        if (first.Is("CREATE"))
        {
            int k = 1;
            if (t[k].Is("UNIQUE")) k++;
            if (t[k].Is("CLUSTERED") || t[k].Is("NONCLUSTERED")) k++;
            if (t[1].Is("TABLE"))
            {
                var sql = Ddl.CreateTable(t, EmitExpr, out var table, out var identity);
                _db.Exec(sql);
                if (identity != null) _db.Scalar("INSERT INTO __standin_identity(table_name, column_name) VALUES (@t, @c)", ("@t", table), ("@c", identity));
                _db.SchemaChanged();
                Done(0, false);
                return;
            }
            if (t[k].Is("INDEX")) { _db.Exec(Ddl.CreateIndex(t, EmitExpr)); Done(0, false); return; }
            if (t[1].Is("SCHEMA")) return;
        }
        if (first.Is("DROP"))
        {
            if (t[1].Is("FUNCTION")) { Catalog.DropFunction(_db, t[^1].Text); return; }
            _db.Exec(string.Join(" ", t.Select(x => x.Kind == TokKind.Quoted ? "\"" + x.Text + "\"" : x.ToString()).Where(s => !s.Equals("dbo", StringComparison.OrdinalIgnoreCase) && s != ".")));
            _db.SchemaChanged();
            return;
        }
        if (first.Is("ALTER"))
        {
            // ALTER TABLE t ADD col type  (constraints added afterwards are accepted and ignored)
            if (t.Count > 4 && t[1].Is("TABLE") && t[3].Is("ADD") && !t[4].Is("CONSTRAINT"))
            {
                var col = Ddl.CreateTable(new List<Tok> { t[0], t[1], t[2], new Tok(TokKind.LParen, "(") }.Concat(t.Skip(4)).Append(new Tok(TokKind.RParen, ")")).ToList(), EmitExpr, out _, out _);
                int p = col.IndexOf('(');
                _db.Exec("ALTER TABLE \"" + t[2].Text + "\" ADD COLUMN " + col.Substring(p + 1, col.Length - p - 2));
                _db.SchemaChanged();
            }
            return;
        }
        if (first.Is("TRUNCATE")) { RunSql(new List<Tok> { new Tok(TokKind.Word, "DELETE"), new Tok(TokKind.Word, "FROM"), t[^1] }); return; }
        if (first.Is("USE")) return;

        var tr = new Translator(_db, VarType).Translate(t);
        var rs = Execute(tr, out int affected);
        if (tr.AssignTargets != null)
        {
            if (rs.Rows.Count > 0)
            {
                var last = rs.Rows[^1];
                for (int k = 0; k < tr.AssignTargets.Count; k++)
                {
                    if (!_vars.TryGetValue(tr.AssignTargets[k], out var v)) throw new SqlErrorException($"Must declare the scalar variable \"{tr.AssignTargets[k]}\".", 137, 15);
                    v.Value = Values.Coerce(last[k], v.Type);
                }
            }
            _rowcount = rs.Rows.Count;
            return;
        }
        if (rs != null)
        {
            _rowcount = rs.Rows.Count;
            _results.Add(new StatementResult { ResultSet = ToClient(rs) });
            return;
        }
        _rowcount = affected;
        Done(affected, true);
    }

    void Done(int count, bool dml)
    {
        if (dml && (_session == null || !_session.NoCount)) _results.Add(new StatementResult { RowCount = count });
    }

    string EmitExpr(List<Tok> expr)
    {
        var t = new List<Tok> { new Tok(TokKind.Word, "SELECT") };
        t.AddRange(expr);
        var sql = new Translator(_db, VarType).Translate(t).Sql;
        return sql.Substring("SELECT ".Length);
    }

    sealed class RawResult
    {
        public List<ColumnInfo> Columns = new();
        public List<SqlTy> Types = new();
        public List<object[]> Rows = new();
    }

    /// <summary>Runs a translated statement; returns the rows (storage form) or null with the affected count.</summary>
    RawResult Execute(Translated tr, out int affected)
    {
        using var cmd = Command(tr);
        if (Environment.GetEnvironmentVariable("STANDIN_SQL_TRACE") == "1") Console.Error.WriteLine("[sqlite] " + tr.Sql);
        using var r = cmd.ExecuteReader();
        affected = 0;
        if (r.FieldCount == 0) { affected = Math.Max(0, r.RecordsAffected); return null; }
        var res = new RawResult();
        while (r.Read())
        {
            var row = new object[r.FieldCount];
            for (int k = 0; k < row.Length; k++) row[k] = r.IsDBNull(k) ? null : r.GetValue(k);
            res.Rows.Add(row);
        }
        for (int k = 0; k < r.FieldCount; k++)
        {
            string decl = null;
            try { decl = r.GetDataTypeName(k); } catch (InvalidOperationException) { }
            var col = tr.Columns != null && k < tr.Columns.Count ? tr.Columns[k] : default;
            bool weak = decl is null or "INTEGER" or "REAL" or "TEXT" or "BLOB";
            SqlTy ty = null;
            if (!weak && (col.Hint == null || col.PlainColumn || tr.Columns == null)) ty = SqlTy.Parse(decl);
            if (ty == null && col.Hint != null) ty = col.Hint;
            if (ty == null && decl == "INTEGER" && col.PlainColumn) ty = SqlTy.Int;
            if (ty == null)
            {
                var v = res.Rows.Select(x => x[k]).FirstOrDefault(x => x != null);
                ty = v != null ? Values.OfStorage(v) : SqlTy.Int;
                if (ty.Type == SqlType.Int && res.Rows.Any(x => x[k] is double)) ty = SqlTy.Float;
                if (ty.Type == SqlType.Int && res.Rows.Any(x => x[k] is long l && (l > int.MaxValue || l < int.MinValue))) ty = SqlTy.BigInt;
            }
            if (ty.Type == SqlType.Real) ty = SqlTy.Float;
            string name = tr.Columns != null && k < tr.Columns.Count ? col.Name ?? "" : r.GetName(k);
            res.Types.Add(ty);
            res.Columns.Add(ty.ToColumn(name));
        }
        affected = res.Rows.Count;
        return res;
    }

    static ResultSet ToClient(RawResult raw)
    {
        var rs = new ResultSet();
        rs.Columns.AddRange(raw.Columns);
        foreach (var row in raw.Rows)
        {
            var o = new object[row.Length];
            for (int k = 0; k < row.Length; k++) o[k] = Values.ToClient(row[k], raw.Types[k]);
            rs.Rows.Add(o);
        }
        return rs;
    }

    /// <summary>EF's MERGE ... USING (VALUES ...) AS i (cols, _Position) ON 1=0 WHEN NOT MATCHED THEN INSERT ... OUTPUT ...: one INSERT per row.</summary>
    void RunMerge(List<Tok> t)
    {
        int k = 1;
        if (t[k].Is("INTO")) k++;
        var target = new List<Tok>();
        while (!t[k].Is("USING")) target.Add(t[k++]);
        if (target.Count > 1 && target[^2].Is("AS")) target.RemoveRange(target.Count - 2, 2);
        k++;
        if (t[k].Kind != TokKind.LParen || !t[k + 1].Is("VALUES")) throw new SqlErrorException("Only MERGE ... USING (VALUES ...) is supported by the stand-in.", 50000);
        int usingClose = Lexer.MatchParen(t, k);
        var rows = new List<List<List<Tok>>>();
        for (int j = k + 2; j < usingClose; j++)
        {
            if (t[j].Kind != TokKind.LParen) continue;
            int c = Lexer.MatchParen(t, j);
            rows.Add(Translator.SplitArgs(t, j, c));
            j = c;
        }
        k = usingClose + 1;
        if (t[k].Is("AS")) k++;
        string alias = t[k++].Text;
        int colsClose = Lexer.MatchParen(t, k);
        var srcCols = Translator.SplitArgs(t, k, colsClose).Select(a => a[0].Text).ToList();
        int ins = t.FindIndex(colsClose, x => x.Is("INSERT"));
        int outp = t.FindIndex(colsClose, x => x.Is("OUTPUT"));
        if (ins < 0) throw new SqlErrorException("Only MERGE ... WHEN NOT MATCHED THEN INSERT is supported by the stand-in.", 50000);
        var insertPart = t.GetRange(ins + 1, (outp < 0 ? t.Count : outp) - ins - 1);
        var outputPart = outp < 0 ? new List<Tok>() : t.GetRange(outp, t.Count - outp);
        if (outputPart.Any(x => x.Is("INTO"))) throw new SqlErrorException("MERGE ... OUTPUT INTO is not supported by the stand-in.", 50000);
        RawResult merged = null;
        int total = 0;
        foreach (var row in rows)
        {
            List<Tok> Subst(List<Tok> src)
            {
                var o = new List<Tok>();
                for (int j = 0; j < src.Count; j++)
                {
                    if (src[j].IsName && src[j].Text.Equals(alias, StringComparison.OrdinalIgnoreCase) && j + 2 < src.Count && src[j + 1].Kind == TokKind.Dot)
                    {
                        int ci = srcCols.FindIndex(c => c.Equals(src[j + 2].Text, StringComparison.OrdinalIgnoreCase));
                        if (ci >= 0) { o.Add(new Tok(TokKind.LParen, "(")); o.AddRange(row[ci]); o.Add(new Tok(TokKind.RParen, ")")); j += 2; continue; }
                    }
                    o.Add(src[j]);
                }
                return o;
            }
            var stmt = new List<Tok> { new Tok(TokKind.Word, "INSERT"), new Tok(TokKind.Word, "INTO") };
            stmt.AddRange(target);
            stmt.AddRange(Subst(insertPart));
            stmt.AddRange(Subst(outputPart));
            var tr = new Translator(_db, VarType).Translate(stmt);
            var rs = Execute(tr, out int aff);
            total += rs?.Rows.Count ?? aff;
            if (rs != null) { if (merged == null) merged = rs; else merged.Rows.AddRange(rs.Rows); }
        }
        _rowcount = total;
        if (merged != null) _results.Add(new StatementResult { ResultSet = ToClient(merged) });
        else Done(total, true);
    }
}
