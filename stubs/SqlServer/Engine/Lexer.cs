// Stand-in for SQL Server (not a real server): T-SQL tokenizer of the SQLite back end.
using System.Text;

namespace SqlServerStandIn.Engine;

internal enum TokKind { Word, Quoted, String, Number, Variable, Op, LParen, RParen, Comma, Semi, Dot }

/// <summary>One T-SQL token. Word: keyword or plain name; Quoted: [name] or "name" (Text holds the bare name).</summary>
internal sealed class Tok
{
    public TokKind Kind;
    public string Text;
    public bool Unicode;          // N'..'
    public Tok(TokKind kind, string text) { Kind = kind; Text = text; }
    public bool Is(string word) => Kind == TokKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == TokKind.Op && Text == op;
    public bool IsName => Kind == TokKind.Word || Kind == TokKind.Quoted;
    public override string ToString() => Kind switch
    {
        TokKind.Quoted => "[" + Text + "]",
        TokKind.String => (Unicode ? "N'" : "'") + Text.Replace("'", "''") + "'",
        _ => Text
    };
    public Tok Clone() => new Tok(Kind, Text) { Unicode = Unicode };
}

internal static class Lexer
{
    public static List<Tok> Tokenize(string sql)
    {
        var list = new List<Tok>();
        int i = 0, n = sql.Length;
        while (i < n)
        {
            char c = sql[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && sql[i + 1] == '*')
            {
                int depth = 0;
                while (i < n)
                {
                    if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { depth++; i += 2; continue; }
                    if (sql[i] == '*' && i + 1 < n && sql[i + 1] == '/') { depth--; i += 2; if (depth == 0) break; continue; }
                    i++;
                }
                continue;
            }
            if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'')
            {
                i++;
                var t = ReadString(sql, ref i); t.Unicode = true; list.Add(t); continue;
            }
            if (c == '\'') { list.Add(ReadString(sql, ref i)); continue; }
            if (c == '[')
            {
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (sql[i] == ']') { if (i + 1 < n && sql[i + 1] == ']') { sb.Append(']'); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                list.Add(new Tok(TokKind.Quoted, sb.ToString())); continue;
            }
            if (c == '"')
            {
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (sql[i] == '"') { if (i + 1 < n && sql[i + 1] == '"') { sb.Append('"'); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                list.Add(new Tok(TokKind.Quoted, sb.ToString())); continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
            {
                int s = i;
                if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                {
                    i += 2; while (i < n && Uri.IsHexDigit(sql[i])) i++;
                    list.Add(new Tok(TokKind.Number, sql.Substring(s, i - s))); continue;
                }
                while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '-' || sql[i + 1] == '+') && i + 2 < n && char.IsDigit(sql[i + 2]))))
                {
                    i += 2; while (i < n && char.IsDigit(sql[i])) i++;
                }
                list.Add(new Tok(TokKind.Number, sql.Substring(s, i - s))); continue;
            }
            if (c == '@')
            {
                int s = i; i++;
                if (i < n && sql[i] == '@') i++;
                while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                list.Add(new Tok(TokKind.Variable, sql.Substring(s, i - s))); continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '#')
            {
                int s = i;
                while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$' || sql[i] == '@')) i++;
                list.Add(new Tok(TokKind.Word, sql.Substring(s, i - s))); continue;
            }
            switch (c)
            {
                case '(': list.Add(new Tok(TokKind.LParen, "(")); i++; continue;
                case ')': list.Add(new Tok(TokKind.RParen, ")")); i++; continue;
                case ',': list.Add(new Tok(TokKind.Comma, ",")); i++; continue;
                case ';': list.Add(new Tok(TokKind.Semi, ";")); i++; continue;
                case '.': list.Add(new Tok(TokKind.Dot, ".")); i++; continue;
            }
            string two = i + 1 < n ? sql.Substring(i, 2) : null;
            if (two is "<>" or "!=" or ">=" or "<=" or "!<" or "!>" or "+=" or "-=" or "*=" or "/=" or "||")
            {
                list.Add(new Tok(TokKind.Op, two)); i += 2; continue;
            }
            // Any other character, such as a backtick, becomes a one-character operator token
            // instead of the syntax error SQL Server reports.
            list.Add(new Tok(TokKind.Op, c.ToString())); i++;
        }
        return list;
    }

    static Tok ReadString(string sql, ref int i)
    {
        var sb = new StringBuilder(); i++;
        while (i < sql.Length)
        {
            // A string with no closing quote runs to the end of the batch and becomes one string
            // token, whereas SQL Server rejects the batch with an unclosed quotation mark error.
            if (sql[i] == '\'') { if (i + 1 < sql.Length && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } i++; break; }
            sb.Append(sql[i++]);
        }
        return new Tok(TokKind.String, sb.ToString());
    }

    /// <summary>Index of the token closing the parenthesis opened at <paramref name="open"/>.</summary>
    public static int MatchParen(List<Tok> t, int open)
    {
        int d = 0;
        for (int i = open; i < t.Count; i++)
        {
            if (t[i].Kind == TokKind.LParen) d++;
            else if (t[i].Kind == TokKind.RParen) { d--; if (d == 0) return i; }
        }
        return t.Count - 1;
    }
}
