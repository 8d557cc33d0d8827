// Stand-in for SQL Server (not a real server): rewrites one T-SQL statement (SELECT/INSERT/UPDATE/DELETE/DDL)
// into SQLite's dialect and infers the SQL Server types of the result columns.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn.Engine;

/// <summary>What the translator needs to know about the database.</summary>
internal interface ICatalogInfo
{
    bool IsTable(string name);
    SqlTy ColumnType(string table, string column);
    SqlTy AnyColumnType(string column);
    /// <summary>Body of a table-valued function as T-SQL tokens, arguments as @__arg0..n; null if not one.</summary>
    List<Tok> TableFunction(string name);
    SqlTy ScalarReturnType(string name);
}

internal sealed class Translated
{
    public string Sql;
    public HashSet<string> Variables = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>Per result column (when the select list could be read): name and inferred type.</summary>
    public List<(string Name, SqlTy Hint, bool PlainColumn)> Columns;
    /// <summary>For SELECT @v = expr, ...: the variables assigned, in column order.</summary>
    public List<string> AssignTargets;
}

internal sealed class Translator
{
    static readonly HashSet<string> ClauseWords = new(StringComparer.OrdinalIgnoreCase)
    {
        "FROM", "WHERE", "GROUP", "HAVING", "ORDER", "UNION", "EXCEPT", "INTERSECT", "INTO", "LIMIT", "OFFSET", "FETCH", "FOR", "OPTION", "RETURNING"
    };
    static readonly HashSet<string> BoundaryWords = new(StringComparer.OrdinalIgnoreCase)
    {
        "SELECT", "WHERE", "AND", "OR", "NOT", "WHEN", "THEN", "ELSE", "ON", "AS", "SET", "BY", "LIKE", "IN", "IS", "BETWEEN", "RETURN",
        "VALUES", "HAVING", "FROM", "CASE", "DISTINCT", "TOP", "EXISTS", "JOIN", "ESCAPE", "IF", "PERCENT", "LIMIT", "OFFSET", "RETURNING", "ORDER", "GROUP", "UNION", "ALL"
    };
    static readonly HashSet<string> NotAliasWords = new(StringComparer.OrdinalIgnoreCase)
    {
        "WHERE", "ON", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "CROSS", "FULL", "GROUP", "ORDER", "HAVING", "UNION", "SET", "VALUES", "OUTPUT",
        "LIMIT", "OFFSET", "WITH", "DEFAULT", "SELECT", "EXCEPT", "INTERSECT", "RETURNING", "APPLY", "FOR", "OPTION", "END", "WHEN", "THEN", "ELSE", "AND", "OR", "AS"
    };
    static readonly Regex GuidRx = new("^[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}$");
    static readonly Regex CompactDateRx = new("^(1[789]|[2-9][0-9])[0-9]{2}(0[1-9]|1[0-2])(0[1-9]|[12][0-9]|3[01])$");

    readonly ICatalogInfo _db;
    readonly Func<string, SqlTy> _varType;
    List<Tok> _t;
    Translated _r;
    readonly Dictionary<string, (int s, int e)> _aliasExpr = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, string> _tableAlias = new(StringComparer.OrdinalIgnoreCase);
    readonly HashSet<string> _inferring = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<int, bool> _chainIsString = new();

    public Translator(ICatalogInfo db, Func<string, SqlTy> varType) { _db = db; _varType = varType; }

    public Translated Translate(List<Tok> tokens)
    {
        _r = new Translated();
        _t = Prepare(tokens);
        if (_t.Count > 0 && _t[0].Is("SELECT"))
        {
            // SELECT @v = expr, ...: keep the expressions, remember the targets
            var items = SelectItems(0, out _);
            if (items.Count > 0 && items[0].assign != null)
            {
                _r.AssignTargets = items.Select(it => it.assign).ToList();
                for (int k = items.Count - 1; k >= 0; k--)
                    if (items[k].assign != null) _t.RemoveRange(items[k].s - 2, 2);
            }
        }
        CollectAliases();
        if (_t.Count > 0 && _t[0].Is("SELECT")) ReadTopSelectList(0);
        else if (_t.Count > 0 && (_t[0].Is("INSERT") || _t[0].Is("UPDATE") || _t[0].Is("DELETE")))
        {
            int ret = _t.FindIndex(x => x.Is("RETURNING"));
            if (ret >= 0) ReadItems(ret + 1, _t.Count, false);
        }
        _r.Sql = Emit(0, _t.Count);
        return _r;
    }

    // ---------------------------------------------------------------- preparation (token-level rewrites)

    List<Tok> Prepare(List<Tok> input)
    {
        var t = new List<Tok>(input.Count);
        foreach (var x in input) t.Add(x.Clone());
        while (t.Count > 0 && t[^1].Kind == TokKind.Semi) t.RemoveAt(t.Count - 1);
        // schema prefixes and catalog views
        for (int i = 0; i + 2 < t.Count; i++)
        {
            // In this loop a three-part name database.dbo.name is cut down to the bare name, so it
            // reads the table of the current database rather than the named database SQL Server
            // would read.
            if (!t[i].IsName || t[i + 1].Kind != TokKind.Dot || !t[i + 2].IsName) continue;
            if (i > 0 && t[i - 1].Kind == TokKind.Dot) continue;
            string a = t[i].Text;
            if (a.Equals("dbo", StringComparison.OrdinalIgnoreCase)) { t.RemoveRange(i, 2); i--; continue; }
            if (a.Equals("sys", StringComparison.OrdinalIgnoreCase) || a.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
            {
                string v = (a.Equals("sys", StringComparison.OrdinalIgnoreCase) ? "__sys_" : "__is_") + t[i + 2].Text.ToLowerInvariant();
                t.RemoveRange(i, 3); t.Insert(i, new Tok(TokKind.Quoted, v)); continue;
            }
            // database.schema.name or database..name
            if (i + 4 < t.Count && t[i + 3].Kind == TokKind.Dot && t[i + 4].IsName && t[i + 2].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase))
            { t.RemoveRange(i, 4); continue; }
        }
        // table hints WITH (NOLOCK ...)
        for (int i = 0; i + 1 < t.Count; i++)
        {
            // Locking hints such as NOLOCK or UPDLOCK are removed and have no effect, unlike SQL
            // Server, which changes how it locks that table.
            if (t[i].Is("WITH") && t[i + 1].Kind == TokKind.LParen && i + 2 < t.Count && t[i + 2].Kind == TokKind.Word &&
                t[i + 2].Text.ToUpperInvariant() is "NOLOCK" or "READUNCOMMITTED" or "UPDLOCK" or "ROWLOCK" or "HOLDLOCK" or "READPAST" or "TABLOCK" or "XLOCK" or "PAGLOCK")
            {
                int e = Lexer.MatchParen(t, i + 1); t.RemoveRange(i, e - i + 1); i--;
            }
        }
        // table-valued functions
        for (int pass = 0; pass < 8; pass++)
        {
            bool changed = false;
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!t[i].IsName || t[i + 1].Kind != TokKind.LParen || (i > 0 && t[i - 1].Kind == TokKind.Dot)) continue;
                var body = _db.TableFunction(t[i].Text);
                if (body == null) continue;
                int close = Lexer.MatchParen(t, i + 1);
                var args = SplitArgs(t, i + 1, close);
                var sub = new List<Tok> { new Tok(TokKind.LParen, "(") };
                foreach (var b in body)
                {
                    if (b.Kind == TokKind.Variable && b.Text.StartsWith("@__arg", StringComparison.OrdinalIgnoreCase))
                    {
                        int k = int.Parse(b.Text.Substring(6), CultureInfo.InvariantCulture);
                        sub.Add(new Tok(TokKind.LParen, "("));
                        // An argument passed as DEFAULT or left out becomes NULL, whereas SQL
                        // Server uses the declared default of the parameter for DEFAULT and
                        // rejects a call with too few arguments.
                        if (k < args.Count && args[k].Count > 0 && !(args[k].Count == 1 && args[k][0].Is("DEFAULT"))) sub.AddRange(args[k].Select(x => x.Clone()));
                        else sub.Add(new Tok(TokKind.Word, "NULL"));
                        sub.Add(new Tok(TokKind.RParen, ")"));
                    }
                    else sub.Add(b.Clone());
                }
                sub.Add(new Tok(TokKind.RParen, ")"));
                t.RemoveRange(i, close - i + 1);
                t.InsertRange(i, sub);
                changed = true;
            }
            if (!changed) break;
        }
        // OUTPUT clauses -> RETURNING
        if (t.Count > 0 && (t[0].Is("INSERT") || t[0].Is("UPDATE") || t[0].Is("DELETE")))
        {
            int o = IndexAtDepth0(t, 0, x => x.Is("OUTPUT"));
            if (o >= 0)
            {
                int e = o + 1;
                int d = 0;
                for (; e < t.Count; e++)
                {
                    if (t[e].Kind == TokKind.LParen) d++;
                    else if (t[e].Kind == TokKind.RParen) d--;
                    else if (d == 0 && (t[e].Is("VALUES") || t[e].Is("SELECT") || t[e].Is("DEFAULT") || t[e].Is("WHERE") || t[e].Is("FROM") || t[e].Is("INTO"))) break;
                }
                var items = t.GetRange(o + 1, e - o - 1);
                t.RemoveRange(o, e - o);
                // The INSERTED and DELETED prefixes are dropped, so under UPDATE both give the row
                // after the change, because SQLite's RETURNING reports updated values, whereas in
                // SQL Server DELETED gives the values before it.
                for (int k = 0; k + 1 < items.Count; k++)
                    if ((items[k].Is("INSERTED") || items[k].Is("DELETED")) && items[k + 1].Kind == TokKind.Dot) { items.RemoveRange(k, 2); k--; }
                t.Add(new Tok(TokKind.Word, "RETURNING"));
                t.AddRange(items);
            }
        }
        NormalizeWrites(t);
        // TOP / OFFSET-FETCH -> LIMIT, innermost scope first
        for (int i = t.Count - 1; i >= 0; i--)
        {
            if (!t[i].Is("SELECT")) continue;
            int end = ScopeEnd(t, i);
            string limit = null, offset = null;
            int k = i + 1;
            if (k < t.Count && (t[k].Is("DISTINCT") || t[k].Is("ALL"))) k++;
            if (k < t.Count && t[k].Is("TOP"))
            {
                int s = k; k++;
                List<Tok> val;
                if (k < t.Count && t[k].Kind == TokKind.LParen) { int c = Lexer.MatchParen(t, k); val = t.GetRange(k, c - k + 1); k = c + 1; }
                else { val = new List<Tok> { t[k] }; k++; }
                bool percent = false;
                if (k < t.Count && t[k].Is("PERCENT")) { percent = true; k++; }
                // WITH TIES is dropped, so exactly the TOP count of rows comes back, whereas SQL
                // Server also returns the rows that tie with the last one on the ORDER BY values.
                if (k + 1 < t.Count && t[k].Is("WITH") && t[k + 1].Is("TIES")) k += 2;
                t.RemoveRange(s, k - s);
                end -= k - s;
                // TOP with PERCENT sets no limit for any value, so every row is returned, whereas
                // SQL Server returns that share of the rows, rounded up.
                if (!percent) limit = string.Join(" ", val.Select(x => x.ToString()));
                else if (!(val.Count == 1 && val[0].Text == "100")) limit = null;
            }
            // OFFSET x ROWS [FETCH NEXT y ROWS ONLY] at depth 0 of this scope
            int off = -1, d0 = 0;
            for (int j = i + 1; j < end; j++)
            {
                if (t[j].Kind == TokKind.LParen) d0++; else if (t[j].Kind == TokKind.RParen) d0--;
                else if (d0 == 0 && t[j].Is("OFFSET")) { off = j; break; }
            }
            if (off >= 0)
            {
                int j = off + 1; var ov = new List<Tok>();
                while (j < end && !t[j].Is("ROWS") && !t[j].Is("ROW")) ov.Add(t[j++]);
                j++;
                string fetch = null;
                if (j < end && t[j].Is("FETCH"))
                {
                    j += 2; var fv = new List<Tok>();
                    while (j < end && !t[j].Is("ROWS") && !t[j].Is("ROW")) fv.Add(t[j++]);
                    j++;
                    if (j < end && t[j].Is("ONLY")) j++;
                    fetch = string.Join(" ", fv.Select(x => x.ToString()));
                }
                t.RemoveRange(off, j - off);
                end -= j - off;
                offset = string.Join(" ", ov.Select(x => x.ToString()));
                limit = fetch ?? "-1";
            }
            if (limit != null)
            {
                var add = new List<Tok> { new Tok(TokKind.Word, "LIMIT") };
                add.AddRange(Lexer.Tokenize(limit));
                if (offset != null) { add.Add(new Tok(TokKind.Word, "OFFSET")); add.AddRange(Lexer.Tokenize(offset)); }
                t.InsertRange(end, add);
            }
        }
        return t;
    }

    /// <summary>Values written into date and uniqueidentifier columns are put in the stand-in's fixed text form.</summary>
    void NormalizeWrites(List<Tok> t)
    {
        if (t.Count < 3) return;
        string Wrapper(string table, string col)
        {
            var ty = _db.ColumnType(table, col);
            if (ty == null) return null;
            return ty.Type switch { SqlType.Date => "__todate", SqlType.DateTime or SqlType.DateTime2 => "__todatetime", SqlType.UniqueIdentifier => "upper", _ => null };
        }
        void Wrap(List<Tok> list, int s, int e, string fn)
        {
            list.Insert(e, new Tok(TokKind.RParen, ")"));
            list.Insert(s, new Tok(TokKind.LParen, "("));
            list.Insert(s, new Tok(TokKind.Word, fn));
        }
        if (t[0].Is("INSERT"))
        {
            int k = 1;
            if (t[k].Is("INTO")) k++;
            if (!t[k].IsName) return;
            string table = t[k].Text; k++;
            if (k >= t.Count || t[k].Kind != TokKind.LParen) return;
            int close = Lexer.MatchParen(t, k);
            var cols = SplitArgs(t, k, close).Select(a => a.Count > 0 ? a[^1].Text : "").ToList();
            var fns = cols.Select(c => Wrapper(table, c)).ToList();
            if (fns.All(f => f == null)) return;
            k = close + 1;
            if (k >= t.Count || !t[k].Is("VALUES")) return;
            k++;
            while (k < t.Count && t[k].Kind == TokKind.LParen)
            {
                int rc = Lexer.MatchParen(t, k);
                // wrap values right to left so indices stay valid
                var ranges = new List<(int s, int e)>();
                int d = 0, st = k + 1;
                for (int i = k + 1; i < rc; i++)
                {
                    if (t[i].Kind == TokKind.LParen) d++; else if (t[i].Kind == TokKind.RParen) d--;
                    else if (d == 0 && t[i].Kind == TokKind.Comma) { ranges.Add((st, i)); st = i + 1; }
                }
                ranges.Add((st, rc));
                for (int v = Math.Min(ranges.Count, fns.Count) - 1; v >= 0; v--)
                    if (fns[v] != null && ranges[v].e > ranges[v].s) Wrap(t, ranges[v].s, ranges[v].e, fns[v]);
                k = Lexer.MatchParen(t, k) + 1;
                if (k < t.Count && t[k].Kind == TokKind.Comma) k++; else break;
            }
        }
        else if (t[0].Is("UPDATE") && t[1].IsName)
        {
            string table = t[1].Text;
            int set = IndexAtDepth0(t, 0, x => x.Is("SET"));
            if (set < 0) return;
            var items = new List<(int s, int e)>();
            int d = 0, st = set + 1, end = t.Count;
            for (int i = set + 1; i < t.Count; i++)
            {
                if (t[i].Kind == TokKind.LParen) d++; else if (t[i].Kind == TokKind.RParen) d--;
                else if (d == 0 && (t[i].Is("WHERE") || t[i].Is("FROM") || t[i].Is("RETURNING"))) { end = i; break; }
                else if (d == 0 && t[i].Kind == TokKind.Comma) { items.Add((st, i)); st = i + 1; }
            }
            items.Add((st, end));
            for (int v = items.Count - 1; v >= 0; v--)
            {
                var (s, e) = items[v];
                int eq = -1;
                for (int i = s; i < e; i++) if (t[i].IsOp("=")) { eq = i; break; }
                if (eq <= s || eq + 1 >= e) continue;
                var fn = Wrapper(table, t[eq - 1].Text);
                if (fn != null) Wrap(t, eq + 1, e, fn);
            }
        }
    }

    static int IndexAtDepth0(List<Tok> t, int from, Func<Tok, bool> pred)
    {
        int d = 0;
        for (int i = from; i < t.Count; i++)
        {
            if (t[i].Kind == TokKind.LParen) d++;
            else if (t[i].Kind == TokKind.RParen) d--;
            else if (d == 0 && pred(t[i])) return i;
        }
        return -1;
    }

    /// <summary>End (exclusive) of the SELECT scope starting at <paramref name="sel"/>.</summary>
    static int ScopeEnd(List<Tok> t, int sel)
    {
        int d = 0;
        for (int i = sel + 1; i < t.Count; i++)
        {
            if (t[i].Kind == TokKind.LParen) d++;
            else if (t[i].Kind == TokKind.RParen) { if (d == 0) return i; d--; }
            else if (d == 0 && (t[i].Kind == TokKind.Semi || t[i].Is("UNION") || t[i].Is("EXCEPT") || t[i].Is("INTERSECT") || t[i].Is("RETURNING"))) return i;
        }
        return t.Count;
    }

    public static List<List<Tok>> SplitArgs(List<Tok> t, int open, int close)
    {
        var res = new List<List<Tok>>();
        var cur = new List<Tok>();
        int d = 0;
        for (int i = open + 1; i < close; i++)
        {
            if (t[i].Kind == TokKind.LParen) d++;
            else if (t[i].Kind == TokKind.RParen) d--;
            if (d == 0 && t[i].Kind == TokKind.Comma) { res.Add(cur); cur = new List<Tok>(); continue; }
            cur.Add(t[i]);
        }
        if (cur.Count > 0 || res.Count > 0) res.Add(cur);
        return res;
    }

    // ---------------------------------------------------------------- select lists, aliases

    void CollectAliases()
    {
        for (int i = 0; i < _t.Count; i++)
        {
            var x = _t[i];
            if (x.Is("SELECT"))
            {
                foreach (var it in SelectItems(i, out _))
                    if (it.alias != null && !_aliasExpr.ContainsKey(it.alias)) _aliasExpr[it.alias] = (it.s, it.e);
            }
            else if (x.IsName && (i == 0 || _t[i - 1].Kind != TokKind.Dot) && (i + 1 >= _t.Count || _t[i + 1].Kind != TokKind.Dot) && _db.IsTable(x.Text))
            {
                _tableAlias[x.Text] = x.Text;
                int k = i + 1;
                if (k < _t.Count && _t[k].Is("AS")) k++;
                if (k < _t.Count && _t[k].IsName && !(_t[k].Kind == TokKind.Word && NotAliasWords.Contains(_t[k].Text))) _tableAlias[_t[k].Text] = x.Text;
            }
        }
    }

    int SelectListStart(int sel)
    {
        int k = sel + 1;
        if (k < _t.Count && (_t[k].Is("DISTINCT") || _t[k].Is("ALL"))) k++;
        return k;
    }

    List<(int s, int e, string alias, string assign)> SelectItems(int sel, out int listEnd)
    {
        int k = SelectListStart(sel);
        int end = k, d = 0;
        for (; end < _t.Count; end++)
        {
            var x = _t[end];
            if (x.Kind == TokKind.LParen) d++;
            else if (x.Kind == TokKind.RParen) { if (d == 0) break; d--; }
            else if (d == 0 && (x.Kind == TokKind.Semi || (x.Kind == TokKind.Word && ClauseWords.Contains(x.Text)))) break;
        }
        listEnd = end;
        return ReadItemsRange(k, end);
    }

    List<(int s, int e, string alias, string assign)> ReadItemsRange(int k, int end)
    {
        var items = new List<(int, int, string, string)>();
        int start = k, d = 0, caseDepth = 0;
        for (int i = k; i <= end; i++)
        {
            if (i < end)
            {
                var x = _t[i];
                if (x.Kind == TokKind.LParen) { d++; continue; }
                if (x.Kind == TokKind.RParen) { d--; continue; }
                if (x.Is("CASE")) caseDepth++;
                if (x.Is("END") && caseDepth > 0) caseDepth--;
                if (!(d == 0 && x.Kind == TokKind.Comma)) continue;
            }
            if (i > start) items.Add(ParseItem(start, i));
            start = i + 1;
        }
        return items;
    }

    (int s, int e, string alias, string assign) ParseItem(int s, int e)
    {
        string assign = null;
        if (e - s >= 3 && _t[s].Kind == TokKind.Variable && _t[s + 1].IsOp("=")) { assign = _t[s].Text; s += 2; }
        string alias = null;
        if (e - s >= 3 && _t[e - 2].Is("AS") && _t[e - 1].IsName) { alias = _t[e - 1].Text; e -= 2; }
        else if (e - s >= 3 && _t[s + 1].IsOp("=") && _t[s].IsName && assign == null) { alias = _t[s].Text; s += 2; }
        else if (e - s >= 2 && _t[e - 1].IsName && _t[e - 2].Kind != TokKind.Dot && !(_t[e - 1].Kind == TokKind.Word && NotAliasWords.Contains(_t[e - 1].Text)) && EndsOperand(_t[e - 2]))
        { alias = _t[e - 1].Text; e -= 1; }
        if (alias != null && alias.Length > 0 && alias[0] == '\'' ) alias = alias.Trim('\'');
        return (s, e, alias, assign);
    }

    static bool EndsOperand(Tok x) => x.Kind is TokKind.RParen or TokKind.Quoted or TokKind.Number or TokKind.String or TokKind.Variable || x.Is("END")
        || (x.Kind == TokKind.Word && !BoundaryWords.Contains(x.Text) && !NotAliasWords.Contains(x.Text));

    void ReadTopSelectList(int sel)
    {
        var items = SelectItems(sel, out _);
        ReadItemsList(items, true);
    }

    void ReadItems(int s, int e, bool select) => ReadItemsList(ReadItemsRange(s, e), select);

    void ReadItemsList(List<(int s, int e, string alias, string assign)> items, bool select)
    {
        if (items.Any(it => it.e - it.s >= 1 && (_t[it.e - 1].IsOp("*")))) { _r.Columns = null; return; }
        _r.Columns = new();
        foreach (var it in items)
        {
            bool plain = IsColumnRef(it.s, it.e, out string col);
            string name = it.alias ?? (plain ? col : "");
            _r.Columns.Add((name, Infer(it.s, it.e), plain));
        }
    }

    bool IsColumnRef(int s, int e, out string col)
    {
        col = null;
        if (e - s == 1 && _t[s].IsName && !_t[s].Is("NULL")) { col = _t[s].Text; return true; }
        if (e - s == 3 && _t[s].IsName && _t[s + 1].Kind == TokKind.Dot && _t[s + 2].IsName) { col = _t[s + 2].Text; return true; }
        return false;
    }

    // ---------------------------------------------------------------- type inference

    SqlTy Infer(int s, int e)
    {
        while (e - s >= 2 && _t[s].Kind == TokKind.LParen && Lexer.MatchParen(_t, s) == e - 1)
        {
            if (s + 1 < e && _t[s + 1].Is("SELECT"))
            {
                var items = SelectItems(s + 1, out _);
                return items.Count > 0 ? Infer(items[0].s, items[0].e) : null;
            }
            s++; e--;
        }
        if (e <= s) return null;
        // CASE ... END as a whole
        if (_t[s].Is("CASE") && MatchCase(s) == e - 1)
        {
            int d = 0;
            SqlTy best = null;
            for (int i = s + 1; i < e - 1; i++)
            {
                if (_t[i].Kind == TokKind.LParen) d++; else if (_t[i].Kind == TokKind.RParen) d--;
                else if (_t[i].Is("CASE")) { i = MatchCase(i); continue; }
                else if (d == 0 && (_t[i].Is("THEN") || _t[i].Is("ELSE")))
                {
                    int j = i + 1, dd = 0;
                    for (; j < e - 1; j++)
                    {
                        if (_t[j].Kind == TokKind.LParen) dd++; else if (_t[j].Kind == TokKind.RParen) dd--;
                        else if (_t[j].Is("CASE")) { j = MatchCase(j); continue; }
                        else if (dd == 0 && (_t[j].Is("WHEN") || _t[j].Is("ELSE"))) break;
                    }
                    var ty = Infer(i + 1, j);
                    best = Combine(best, ty);
                    i = j - 1;
                }
            }
            return best;
        }
        // split on additive / multiplicative operators at depth 0
        var parts = SplitOperands(s, e, out bool anyOp, out bool comparison);
        if (comparison) return SqlTy.Bit;
        if (anyOp)
        {
            SqlTy acc = null;
            foreach (var (ps, pe) in parts) acc = Combine(acc, Infer(ps, pe));
            return acc;
        }
        var x = _t[s];
        if (e - s == 1)
        {
            switch (x.Kind)
            {
                case TokKind.Number:
                    if (x.Text.Contains('e') || x.Text.Contains('E')) return SqlTy.Float;
                    if (x.Text.Contains('.')) return new SqlTy(SqlType.Decimal, -1, 18, Math.Min(x.Text.Length - x.Text.IndexOf('.') - 1, 18));
                    if (x.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) return SqlTy.VarBinary;
                    return long.TryParse(x.Text, out var l) && l > int.MaxValue ? new SqlTy(SqlType.Decimal, -1, 19, 0) : SqlTy.Int;
                case TokKind.String: return SqlTy.NVarChar;
                case TokKind.Variable: return VarType(x.Text);
                case TokKind.Word when x.Is("NULL"): return null;
            }
        }
        if (x.Kind == TokKind.Op && (x.Text == "-" || x.Text == "+" || x.Text == "~")) return Infer(s + 1, e);
        if (IsColumnRef(s, e, out string col))
        {
            string qual = e - s == 3 ? _t[s].Text : null;
            return ColumnRefType(qual, col);
        }
        if (x.IsName && s + 1 < e && _t[s + 1].Kind == TokKind.LParen && Lexer.MatchParen(_t, s + 1) == e - 1)
            return FunctionType(x.Text, SplitArgRanges(s + 1, e - 1));
        if (x.Is("EXISTS") || x.Is("NOT")) return SqlTy.Bit;
        return null;
    }

    SqlTy VarType(string name)
    {
        switch (name.ToUpperInvariant())
        {
            case "@@ROWCOUNT": case "@@TRANCOUNT": case "@@ERROR": case "@@SPID": return SqlTy.Int;
            case "@@IDENTITY": return new SqlTy(SqlType.Decimal, -1, 38, 0);
            case "@@VERSION": case "@@SERVERNAME": return SqlTy.NVarChar;
        }
        return _varType(name);
    }

    SqlTy ColumnRefType(string qual, string col)
    {
        if (qual != null && _tableAlias.TryGetValue(qual, out var table))
        {
            var ct = _db.ColumnType(table, col);
            if (ct != null) return ct;
        }
        if (_aliasExpr.TryGetValue(col, out var r) && _inferring.Add(col))
        {
            try { var ty = Infer(r.s, r.e); if (ty != null) return ty; }
            finally { _inferring.Remove(col); }
        }
        foreach (var tb in _tableAlias.Values.Distinct(StringComparer.OrdinalIgnoreCase))
        {
            var ct = _db.ColumnType(tb, col);
            if (ct != null) return ct;
        }
        return _db.AnyColumnType(col);
    }

    List<(int s, int e)> SplitArgRanges(int open, int close)
    {
        var res = new List<(int, int)>();
        int d = 0, start = open + 1;
        for (int i = open + 1; i < close; i++)
        {
            if (_t[i].Kind == TokKind.LParen) d++;
            else if (_t[i].Kind == TokKind.RParen) d--;
            else if (d == 0 && _t[i].Kind == TokKind.Comma) { res.Add((start, i)); start = i + 1; }
        }
        if (close > start) res.Add((start, close));
        return res;
    }

    SqlTy FunctionType(string fn, List<(int s, int e)> a)
    {
        SqlTy Arg(int k) => k < a.Count ? Infer(a[k].s, a[k].e) : null;
        switch (fn.ToUpperInvariant())
        {
            case "COUNT": return SqlTy.Int;
            case "COUNT_BIG": return SqlTy.BigInt;
            case "SUM":
                {
                    var ty = Arg(0);
                    if (ty != null && ty.IsInteger && ty.Type != SqlType.BigInt) return SqlTy.Int;
                    return ty;
                }
            case "AVG": { var ty = Arg(0); return ty != null && ty.IsInteger ? SqlTy.Int : ty; }
            case "MIN": case "MAX": case "ABS": case "ROUND": case "FLOOR": case "CEILING": case "SIGN": return Arg(0);
            case "ISNULL": case "NULLIF": return Arg(0) ?? Arg(1);
            case "COALESCE": { SqlTy r = null; for (int k = 0; k < a.Count; k++) r = Combine(r, Arg(k)); return r; }
            case "IIF": return Combine(Arg(1), Arg(2));
            case "CAST": case "TRY_CAST":
                {
                    if (a.Count == 0) return null;
                    var (s, e) = a[0];
                    int asIdx = -1, d = 0;
                    for (int i = s; i < e; i++) { if (_t[i].Kind == TokKind.LParen) d++; else if (_t[i].Kind == TokKind.RParen) d--; else if (d == 0 && _t[i].Is("AS")) asIdx = i; }
                    return asIdx < 0 ? null : SqlTy.Parse(TypeText(asIdx + 1, e));
                }
            case "CONVERT": case "TRY_CONVERT": return a.Count > 0 ? SqlTy.Parse(TypeText(a[0].s, a[0].e)) : null;
            case "LEN": case "CHARINDEX": case "DATEDIFF": case "DATEPART": case "YEAR": case "MONTH": case "DAY": case "DATALENGTH": case "OBJECT_ID": case "PATINDEX": case "ASCII": case "UNICODE":
                return SqlTy.Int;
            case "GETDATE": case "GETUTCDATE": case "CURRENT_TIMESTAMP": return SqlTy.DateTime;
            case "SYSDATETIME": case "SYSUTCDATETIME": return SqlTy.DateTime2;
            case "DATEADD": return Arg(2) ?? SqlTy.DateTime;
            case "NEWID": return SqlTy.Guid;
            case "POWER": case "SQRT": case "EXP": case "LOG": case "LOG10": case "PI": case "RAND": return SqlTy.Float;
            case "SCOPE_IDENTITY": case "IDENT_CURRENT": return new SqlTy(SqlType.Decimal, -1, 38, 0);
            case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "TRIM": case "SUBSTRING": case "REPLACE": case "LEFT": case "RIGHT": case "CONCAT": case "STR":
            case "REPLICATE": case "REVERSE": case "STUFF": case "FORMAT": case "DATENAME": case "ERROR_MESSAGE": case "DB_NAME": case "CHAR": case "NCHAR": case "SPACE": case "QUOTENAME":
                return SqlTy.NVarChar;
            case "ERROR_SEVERITY": case "ERROR_STATE": case "ERROR_NUMBER": case "ERROR_LINE": return SqlTy.Int;
            case "SERVERPROPERTY": return null;
        }
        return _db.ScalarReturnType(fn);
    }

    string TypeText(int s, int e)
    {
        var sb = new StringBuilder();
        for (int i = s; i < e; i++) sb.Append(_t[i].Kind == TokKind.Quoted ? _t[i].Text : _t[i].Text);
        return sb.ToString();
    }

    static SqlTy Combine(SqlTy a, SqlTy b)
    {
        if (a == null) return b;
        if (b == null) return a;
        if (a.IsString && b.IsString) return a.MaxLength == -1 || b.MaxLength == -1 ? SqlTy.NVarChar : new SqlTy(SqlType.NVarChar, Math.Max(a.MaxLength, b.MaxLength));
        if (a.IsString) return b;
        if (b.IsString) return a;
        return a.Rank >= b.Rank ? a : b;
    }

    int MatchCase(int s)
    {
        int depth = 0;
        for (int i = s; i < _t.Count; i++)
        {
            if (_t[i].Is("CASE")) depth++;
            else if (_t[i].Is("END")) { depth--; if (depth == 0) return i; }
        }
        return _t.Count - 1;
    }

    /// <summary>Splits an expression on top-level arithmetic operators; reports comparison/logical operators.</summary>
    List<(int s, int e)> SplitOperands(int s, int e, out bool anyOp, out bool comparison)
    {
        var res = new List<(int, int)>();
        anyOp = false; comparison = false;
        int start = s;
        for (int i = s; i < e; i++)
        {
            var x = _t[i];
            if (x.Kind == TokKind.LParen) { i = Lexer.MatchParen(_t, i); continue; }
            if (x.Is("CASE")) { i = MatchCase(i); continue; }
            if (x.Kind == TokKind.Op && x.Text is "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=") comparison = true;
            if (x.Is("AND") || x.Is("OR") || x.Is("LIKE") || x.Is("IN") || x.Is("IS") || x.Is("BETWEEN")) comparison = true;
            if (x.Kind == TokKind.Op && x.Text is "+" or "-" or "*" or "/" or "%" or "&" or "|" or "^" && i > start && EndsOperand(_t[i - 1]))
            {
                anyOp = true; res.Add((start, i)); start = i + 1;
            }
        }
        res.Add((start, e));
        return res;
    }

    /// <summary>True when the additive chain holding the '+' at <paramref name="plus"/> has a string operand.</summary>
    bool PlusIsConcat(int plus)
    {
        // find chain bounds
        int s = plus, e = plus;
        for (int i = plus - 1; i >= 0; i--)
        {
            var x = _t[i];
            if (x.Kind == TokKind.RParen) { i = MatchOpenBack(i); s = i; if (i > 0 && _t[i - 1].IsName && !IsBoundary(_t[i - 1])) { s = i - 1; i--; } continue; }
            if (x.Is("END")) { i = MatchCaseBack(i); s = i; continue; }
            if (IsBoundary(x)) break;
            s = i;
        }
        for (int i = plus + 1; i < _t.Count; i++)
        {
            var x = _t[i];
            if (x.Kind == TokKind.LParen) { i = Lexer.MatchParen(_t, i); e = i; continue; }
            if (x.Is("CASE")) { i = MatchCase(i); e = i; continue; }
            if (IsBoundary(x)) break;
            e = i;
        }
        if (_chainIsString.TryGetValue(s, out bool known)) return known;
        var parts = SplitOperands(s, e + 1, out _, out _);
        bool str = false;
        foreach (var (ps, pe) in parts)
        {
            var ty = Infer(ps, pe);
            if (ty != null && ty.IsString) { str = true; break; }
        }
        _chainIsString[s] = str;
        return str;
    }

    static bool IsBoundary(Tok x) =>
        x.Kind is TokKind.Comma or TokKind.LParen or TokKind.RParen or TokKind.Semi ||
        (x.Kind == TokKind.Op && x.Text is "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=" or "||") ||
        (x.Kind == TokKind.Word && (BoundaryWords.Contains(x.Text) || x.Is("END")));

    int MatchOpenBack(int close)
    {
        int d = 0;
        for (int i = close; i >= 0; i--)
        {
            if (_t[i].Kind == TokKind.RParen) d++;
            else if (_t[i].Kind == TokKind.LParen) { d--; if (d == 0) return i; }
        }
        return 0;
    }

    int MatchCaseBack(int end)
    {
        int d = 0;
        for (int i = end; i >= 0; i--)
        {
            if (_t[i].Is("END")) d++;
            else if (_t[i].Is("CASE")) { d--; if (d == 0) return i; }
        }
        return 0;
    }

    // ---------------------------------------------------------------- emission

    string Emit(int s, int e)
    {
        // SQLite has no '^' (XOR): a ^ b becomes ((a | b) - (a & b)) over the operands either side
        for (int i = s + 1; i < e; i++)
        {
            if (_t[i].Kind == TokKind.LParen) { i = Lexer.MatchParen(_t, i); continue; }
            if (_t[i].Kind != TokKind.Op || _t[i].Text != "^") continue;
            int ls = OperandStart(i - 1, s), re = OperandEnd(i + 1, e);
            string l = Emit(ls, i), r = Emit(i + 1, re);
            var xor = new StringBuilder(Emit(s, ls));
            Append(xor, "(((" + l + ") | (" + r + ")) - ((" + l + ") & (" + r + ")))");
            Append(xor, Emit(re, e));
            return xor.ToString();
        }
        var sb = new StringBuilder();
        for (int i = s; i < e; i++)
        {
            var x = _t[i];
            string piece;
            switch (x.Kind)
            {
                case TokKind.Quoted: piece = "\"" + x.Text.Replace("\"", "\"\"") + "\""; break;
                case TokKind.String: piece = StringLiteral(x); break;
                case TokKind.Number:
                    piece = x.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? "X'" + (x.Text.Length % 2 == 1 ? "0" : "") + x.Text.Substring(2) + "'" : x.Text;
                    break;
                case TokKind.Variable: piece = VariableRef(x.Text); break;
                case TokKind.Op when x.Text == "~" && Infer(i + 1, OperandEnd(i + 1, e))?.Type == SqlType.Bit:
                    // ~ on a bit is NOT (SQLite's ~ would give -1/-2)
                    piece = "(1 - " + Emit(i + 1, OperandEnd(i + 1, e)) + ")"; i = OperandEnd(i + 1, e) - 1;
                    break;
                case TokKind.Op:
                    // A '+' becomes string concatenation whenever its chain has a string-typed
                    // operand, so '1' + 1 gives '11' here, whereas SQL Server converts the string
                    // to int by type precedence and gives 2.
                    piece = x.Text == "+" && PlusIsConcat(i) ? "||" : x.Text == "!<" ? ">=" : x.Text == "!>" ? "<=" : x.Text;
                    break;
                case TokKind.Word:
                    if (i + 1 < e && _t[i + 1].Kind == TokKind.LParen && (i == 0 || _t[i - 1].Kind != TokKind.Dot))
                    {
                        int close = Lexer.MatchParen(_t, i + 1);
                        string f = EmitFunction(x.Text, i + 1, close);
                        if (f != null) { Append(sb, f); i = close; continue; }
                    }
                    piece = EmitWord(x, i);
                    break;
                default: piece = x.Text; break;
            }
            Append(sb, piece);
        }
        return sb.ToString();
    }

    /// <summary>End (exclusive) of the operand at <paramref name="i"/>: a function call, a parenthesised group or a (dotted) name or literal.</summary>
    int OperandEnd(int i, int e)
    {
        if (i + 1 < e && _t[i].Kind == TokKind.Word && _t[i + 1].Kind == TokKind.LParen) return Lexer.MatchParen(_t, i + 1) + 1;
        if (i < e && _t[i].Kind == TokKind.LParen) return Lexer.MatchParen(_t, i) + 1;
        int j = i + 1;
        while (j + 1 < e && _t[j].Kind == TokKind.Dot) j += 2;
        return j;
    }

    /// <summary>Start of the operand ending at <paramref name="i"/>, the mirror of <see cref="OperandEnd"/>.</summary>
    int OperandStart(int i, int s)
    {
        if (_t[i].Kind == TokKind.RParen) { i = MatchOpenBack(i); return i > s && _t[i - 1].Kind == TokKind.Word && !IsBoundary(_t[i - 1]) ? i - 1 : i; }
        while (i - 2 >= s && _t[i - 1].Kind == TokKind.Dot) i -= 2;
        return i;
    }

    static void Append(StringBuilder sb, string piece)
    {
        if (sb.Length > 0 && piece.Length > 0)
        {
            char last = sb[^1], first = piece[0];
            bool glue = last == '(' || last == '.' || first == ')' || first == ',' || first == '.' || (first == '(' && (char.IsLetterOrDigit(last) || last == '_' || last == '"'));
            if (!glue) sb.Append(' ');
        }
        sb.Append(piece);
    }

    string StringLiteral(Tok x)
    {
        string v = x.Text;
        // Every GUID-shaped literal is upper-cased, and every non-Unicode literal shaped like
        // yyyyMMdd is replaced by Values.DateText of that date, wherever it appears, so even a
        // plain SELECT of such a string does not return the text SQL Server would return
        // unchanged.
        if (GuidRx.IsMatch(v)) v = v.ToUpperInvariant();
        else if (!x.Unicode && CompactDateRx.IsMatch(v) && DateTime.TryParseExact(v, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) v = Values.DateText(d);
        return "'" + v.Replace("'", "''") + "'";
    }

    string VariableRef(string name)
    {
        switch (name.ToUpperInvariant())
        {
            case "@@ROWCOUNT": _r.Variables.Add("@__rowcount"); return "@__rowcount";
            case "@@TRANCOUNT": _r.Variables.Add("@__trancount"); return "@__trancount";
            case "@@ERROR": _r.Variables.Add("@__error"); return "@__error";
            // @@IDENTITY and SCOPE_IDENTITY both give last_insert_rowid() of the connection all
            // sessions of the database share, so an insert by another session is reported and with
            // no insert the value is 0, whereas SQL Server gives NULL there and keeps
            // SCOPE_IDENTITY to the current session and scope.
            case "@@IDENTITY": return "last_insert_rowid()";
            // @@SPID is fixed at 51 for every session, unlike SQL Server, which gives each session
            // its own ID.
            case "@@SPID": return "51";
            case "@@VERSION": return "'Microsoft SQL Server stand-in (SQLite)'";
            case "@@SERVERNAME": return "'STANDIN'";
        }
        string n = name.ToLowerInvariant();
        _r.Variables.Add(n);
        return n;
    }

    string EmitWord(Tok x, int i)
    {
        switch (x.Text.ToUpperInvariant())
        {
            case "CURRENT_TIMESTAMP": return "getdate()";
            case "ISNULL": return "ifnull";
        }
        return x.Text;
    }

    string EmitFunction(string name, int open, int close)
    {
        string up = name.ToUpperInvariant();
        var args = SplitArgRanges(open, close);
        string A(int k) => k < args.Count ? Emit(args[k].s, args[k].e) : "NULL";
        string All() => string.Join(", ", args.Select(a => Emit(a.s, a.e)));
        switch (up)
        {
            // ISNULL becomes ifnull, which keeps the type and length of the replacement value,
            // whereas SQL Server converts the replacement to the type of the first argument,
            // truncating a longer string.
            case "ISNULL": return "ifnull(" + All() + ")";
            case "LEFT": return "__left(" + All() + ")";
            case "RIGHT": return "__right(" + All() + ")";
            case "COUNT_BIG": return "count(" + All() + ")";
            case "GETDATE": case "SYSDATETIME": return "getdate()";
            case "GETUTCDATE": case "SYSUTCDATETIME": return "getutcdate()";
            case "SCOPE_IDENTITY": return "last_insert_rowid()";
            case "ERROR_MESSAGE": _r.Variables.Add("@__error_message"); return "@__error_message";
            case "ERROR_SEVERITY": _r.Variables.Add("@__error_severity"); return "@__error_severity";
            case "ERROR_STATE": _r.Variables.Add("@__error_state"); return "@__error_state";
            case "ERROR_NUMBER": _r.Variables.Add("@__error_number"); return "@__error_number";
            // ERROR_LINE is always 1 and ERROR_PROCEDURE always NULL, whereas SQL Server reports
            // the line of the error and the procedure or trigger it happened in.
            case "ERROR_LINE": return "1";
            case "ERROR_PROCEDURE": return "NULL";
            case "DATEADD": case "DATEDIFF": case "DATEPART": case "DATENAME":
                if (args.Count > 0 && args[0].e - args[0].s == 1 && _t[args[0].s].Kind == TokKind.Word)
                    return up.ToLowerInvariant() + "('" + _t[args[0].s].Text.ToLowerInvariant() + "'" + (args.Count > 1 ? ", " + string.Join(", ", args.Skip(1).Select(a => Emit(a.s, a.e))) : "") + ")";
                return null;
            case "CAST": case "TRY_CAST":
                {
                    if (args.Count == 0) return null;
                    var (s, e) = args[0];
                    int asIdx = -1, d = 0;
                    for (int i = s; i < e; i++) { if (_t[i].Kind == TokKind.LParen) d++; else if (_t[i].Kind == TokKind.RParen) d--; else if (d == 0 && _t[i].Is("AS")) asIdx = i; }
                    if (asIdx < 0) return null;
                    return EmitCast(s, asIdx, SqlTy.Parse(TypeText(asIdx + 1, e)));
                }
            case "CONVERT": case "TRY_CONVERT":
                if (args.Count < 2) return null;
                return EmitCast(args[1].s, args[1].e, SqlTy.Parse(TypeText(args[0].s, args[0].e)));
        }
        return null;
    }

    string EmitCast(int s, int e, SqlTy ty)
    {
        string inner = Emit(s, e);
        if (ty == null) return "(" + inner + ")";
        bool literal = e - s == 1 && _t[s].Kind == TokKind.Number;
        switch (ty.Type)
        {
            case SqlType.Bit: return literal ? (Values.ToDouble(_t[s].Text) != 0 ? "1" : "0") : "__tobit(" + inner + ")";
            case SqlType.TinyInt: case SqlType.SmallInt: case SqlType.Int: case SqlType.BigInt:
                // A literal is cast with SQLite's 64-bit INTEGER for every integer type, so
                // CAST(3000000000 AS INT) gives 3000000000 rather than the arithmetic overflow
                // error SQL Server raises.
                return literal ? "CAST(" + inner + " AS INTEGER)" : "__toint(" + inner + ")";
            case SqlType.Float: case SqlType.Real: return "CAST(" + inner + " AS REAL)";
            // Decimal values become rounded floating-point numbers here, so they carry binary
            // rounding error and their precision is never checked, whereas SQL Server decimal is
            // exact and raises an overflow error past its precision.
            case SqlType.Decimal: return "round(CAST(" + inner + " AS REAL), " + ty.Scale.ToString(CultureInfo.InvariantCulture) + ")";
            case SqlType.DateTime: case SqlType.DateTime2: return "__todatetime(" + inner + ")";
            case SqlType.Date: return "__todate(" + inner + ")";
            case SqlType.UniqueIdentifier: return "upper(" + inner + ")";
            case SqlType.NVarChar: return "__totext(" + inner + (ty.MaxLength > 0 ? ", " + ty.MaxLength.ToString(CultureInfo.InvariantCulture) : "") + ")";
            case SqlType.VarBinary: return "CAST(" + inner + " AS BLOB)";
        }
        return inner;
    }
}
