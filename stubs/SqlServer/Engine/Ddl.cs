// Stand-in for SQL Server (not a real server): CREATE TABLE / CREATE INDEX in SQL Server's form rewritten for SQLite.
using System.Text;

namespace SqlServerStandIn.Engine;

internal static class Ddl
{
    /// <summary>Rewrites CREATE TABLE; returns the SQLite text and the identity column (if any).</summary>
    public static string CreateTable(List<Tok> t, Func<List<Tok>, string> emitExpr, out string table, out string identity)
    {
        // CREATE TABLE name ( defs )
        int i = 2;
        var nameParts = new List<string>();
        while (i < t.Count && t[i].Kind != TokKind.LParen) { if (t[i].IsName) nameParts.Add(t[i].Text); i++; }
        table = nameParts.Count > 0 ? nameParts[^1] : "";
        int close = Lexer.MatchParen(t, i);
        var defs = Translator.SplitArgs(t, i, close);
        identity = null;
        var idCols = new List<string>();
        foreach (var d in defs)
            for (int k = 0; k < d.Count; k++)
                if (d[k].Is("IDENTITY") && d[0].IsName && !d[0].Is("CONSTRAINT")) identity = d[0].Text;
        var parts = new List<string>();
        foreach (var d in defs)
        {
            if (d.Count == 0) continue;
            if (d[0].Is("CONSTRAINT") || d[0].Is("PRIMARY") || d[0].Is("UNIQUE") || d[0].Is("FOREIGN") || d[0].Is("CHECK"))
            {
                int k = d[0].Is("CONSTRAINT") ? 2 : 0;
                if (identity != null && k < d.Count && d[k].Is("PRIMARY"))
                {
                    var cols = d.Skip(k).Where(x => x.IsName && !x.Is("PRIMARY") && !x.Is("KEY") && !x.Is("CLUSTERED") && !x.Is("NONCLUSTERED")).Select(x => x.Text).ToList();
                    if (cols.Count == 1 && cols[0].Equals(identity, StringComparison.OrdinalIgnoreCase)) continue;
                }
                parts.Add(Plain(d.Skip(k).Where(x => !x.Is("CLUSTERED") && !x.Is("NONCLUSTERED")).ToList()));
                continue;
            }
            parts.Add(Column(d, emitExpr, identity));
        }
        return "CREATE TABLE \"" + table + "\" (" + string.Join(", ", parts) + ")";
    }

    static string Column(List<Tok> d, Func<List<Tok>, string> emitExpr, string identity)
    {
        string name = d[0].Text;
        int k = 1;
        var type = new StringBuilder();
        if (k < d.Count && d[k].IsName) { type.Append(d[k].Text); k++; }
        if (k < d.Count && d[k].Kind == TokKind.LParen)
        {
            int c = Lexer.MatchParen(d, k);
            type.Append('(');
            for (int j = k + 1; j < c; j++) type.Append(d[j].Is("max") ? "-1" : d[j].Text);
            type.Append(')');
            k = c + 1;
        }
        var ty = SqlTy.Parse(type.ToString());
        bool isIdentity = identity != null && name.Equals(identity, StringComparison.OrdinalIgnoreCase);
        var sb = new StringBuilder();
        sb.Append('"').Append(name.Replace("\"", "\"\"")).Append("\" ");
        if (isIdentity) sb.Append("INTEGER PRIMARY KEY AUTOINCREMENT");
        else sb.Append(type.Length == 0 ? "nvarchar(-1)" : type.ToString());
        // String columns get NOCASE, and any COLLATE clause is skipped further down, where SQL
        // Server keeps the declared collation. NOCASE folds only ASCII letters.
        if (!isIdentity && ty != null && ty.IsString) sb.Append(" COLLATE NOCASE");
        for (; k < d.Count; k++)
        {
            var x = d[k];
            // The seed and increment of IDENTITY(seed, increment) are dropped, and the column is
            // numbered by SQLite's AUTOINCREMENT, whereas SQL Server honors the given seed and
            // increment.
            if (x.Is("IDENTITY")) { if (k + 1 < d.Count && d[k + 1].Kind == TokKind.LParen) k = Lexer.MatchParen(d, k + 1); continue; }
            if (x.Is("NOT") && k + 1 < d.Count && d[k + 1].Is("NULL")) { if (!isIdentity) sb.Append(" NOT NULL"); k++; continue; }
            if (x.Is("NULL")) { continue; }
            if (x.Is("CONSTRAINT")) { k++; continue; }
            if (x.Is("DEFAULT"))
            {
                // the default runs to the next keyword that starts another column constraint
                int j = k + 1; var expr = new List<Tok>(); int depth = 0;
                for (; j < d.Count; j++)
                {
                    if (d[j].Kind == TokKind.LParen) depth++;
                    else if (d[j].Kind == TokKind.RParen) depth--;
                    if (depth == 0 && (d[j].Is("NOT") || d[j].Is("NULL") || d[j].Is("CONSTRAINT") || d[j].Is("PRIMARY") || d[j].Is("UNIQUE") || d[j].Is("CHECK") || d[j].Is("REFERENCES") || d[j].Is("COLLATE"))) break;
                    expr.Add(d[j]);
                }
                sb.Append(" DEFAULT (").Append(emitExpr(expr)).Append(')');
                k = j - 1; continue;
            }
            if (x.Is("COLLATE")) { k++; continue; }
            if (x.Is("PRIMARY") && !isIdentity) { sb.Append(" PRIMARY KEY"); k++; if (k + 1 < d.Count && (d[k + 1].Is("CLUSTERED") || d[k + 1].Is("NONCLUSTERED"))) k++; continue; }
            if (x.Is("PRIMARY")) { k++; continue; }
            if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED") || x.Is("ROWGUIDCOL") || x.Is("SPARSE")) continue;
            sb.Append(' ').Append(x.Kind == TokKind.Quoted ? "\"" + x.Text + "\"" : x.ToString());
        }
        return sb.ToString();
    }

    static string Plain(List<Tok> d)
    {
        var sb = new StringBuilder();
        foreach (var x in d)
        {
            string p = x.Kind == TokKind.Quoted ? "\"" + x.Text.Replace("\"", "\"\"") + "\"" : x.ToString();
            if (sb.Length > 0 && !(p == ")" || p == "," || sb[^1] == '(')) sb.Append(' ');
            sb.Append(p);
        }
        return sb.ToString();
    }

    /// <summary>CREATE [UNIQUE] [NON]CLUSTERED INDEX name ON table (cols) [INCLUDE (...)] [WHERE ...] [WITH (...)].</summary>
    public static string CreateIndex(List<Tok> t, Func<List<Tok>, string> emitExpr)
    {
        var keep = new List<Tok>();
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i];
            if (x.Is("CLUSTERED") || x.Is("NONCLUSTERED")) continue;
            // INCLUDE and WITH option lists and an ON filegroup clause are dropped, unlike SQL
            // Server, which stores the included columns and applies the options.
            if ((x.Is("INCLUDE") || x.Is("WITH")) && i + 1 < t.Count && t[i + 1].Kind == TokKind.LParen) { i = Lexer.MatchParen(t, i + 1); continue; }
            if (x.Is("ON") && keep.Count > 0 && keep[^1].Kind == TokKind.RParen) { i = t.Count; continue; } // ON [PRIMARY] filegroup
            keep.Add(x);
        }
        // schema prefix "dbo."
        for (int i = 0; i + 1 < keep.Count; i++) if (keep[i].Is("dbo") && keep[i + 1].Kind == TokKind.Dot) { keep.RemoveRange(i, 2); i--; }
        int where = keep.FindIndex(x => x.Is("WHERE"));
        if (where < 0) return Plain(keep);
        return Plain(keep.Take(where + 1).ToList()) + " " + emitExpr(keep.Skip(where + 1).ToList());
    }
}
