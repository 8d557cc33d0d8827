// Stand-in for SQL Server (not a real server): value and type conversions of the SQLite back end.
// Storage forms in SQLite: integers (also bit) as INTEGER, float/real/decimal as REAL, strings as TEXT,
// dates as TEXT 'yyyy-MM-dd HH:mm:ss.fffffff', GUIDs as upper-case TEXT, binary as BLOB.
using System.Globalization;

namespace SqlServerStandIn.Engine;

/// <summary>A SQL Server type with its length/precision.</summary>
internal sealed record SqlTy(SqlType Type, int MaxLength = -1, int Precision = 0, int Scale = 0)
{
    public static readonly SqlTy Int = new(SqlType.Int);
    public static readonly SqlTy BigInt = new(SqlType.BigInt);
    public static readonly SqlTy TinyInt = new(SqlType.TinyInt);
    public static readonly SqlTy SmallInt = new(SqlType.SmallInt);
    public static readonly SqlTy Bit = new(SqlType.Bit);
    public static readonly SqlTy Float = new(SqlType.Float);
    public static readonly SqlTy NVarChar = new(SqlType.NVarChar);
    public static readonly SqlTy DateTime = new(SqlType.DateTime);
    public static readonly SqlTy DateTime2 = new(SqlType.DateTime2);
    public static readonly SqlTy Guid = new(SqlType.UniqueIdentifier);
    public static readonly SqlTy VarBinary = new(SqlType.VarBinary);

    public bool IsString => Type == SqlType.NVarChar;
    public bool IsDate => Type is SqlType.DateTime or SqlType.DateTime2 or SqlType.Date;
    public bool IsInteger => Type is SqlType.TinyInt or SqlType.SmallInt or SqlType.Int or SqlType.BigInt or SqlType.Bit;
    public bool IsNumeric => IsInteger || Type is SqlType.Float or SqlType.Real or SqlType.Decimal;

    /// <summary>Numeric precedence as SQL Server applies it to arithmetic results.</summary>
    public int Rank => Type switch
    {
        SqlType.Bit => 1, SqlType.TinyInt => 2, SqlType.SmallInt => 3, SqlType.Int => 4, SqlType.BigInt => 5,
        SqlType.Decimal => 6, SqlType.Real => 7, SqlType.Float => 8, SqlType.Date => 9, SqlType.DateTime => 10, SqlType.DateTime2 => 11,
        _ => 0
    };

    /// <summary>Parses a SQL Server (or SQLite declared) type name such as "nvarchar(50)", "decimal(18,2)", "INTEGER".</summary>
    public static SqlTy Parse(string name)
    {
        if (string.IsNullOrWhiteSpace(name)) return null;
        name = name.Trim().Trim('[', ']');
        int p = name.IndexOf('(');
        string bare = (p < 0 ? name : name.Substring(0, p)).Trim().ToLowerInvariant();
        int a = 0, b = 0; bool max = false;
        if (p >= 0)
        {
            var inner = name.Substring(p + 1).TrimEnd(')').Split(',');
            if (inner[0].Trim().Equals("max", StringComparison.OrdinalIgnoreCase) || inner[0].Trim() == "-1") max = true;
            else int.TryParse(inner[0].Trim(), out a);
            if (inner.Length > 1) int.TryParse(inner[1].Trim(), out b);
        }
        switch (bare)
        {
            case "tinyint": return TinyInt;
            case "smallint": return SmallInt;
            case "int": case "integer": return Int;
            case "bigint": return BigInt;
            case "bit": case "boolean": return Bit;
            case "float": case "double": return Float;
            // Real is folded into Float here, so it keeps double precision, unlike SQL Server,
            // where real is a separate four-byte floating type.
            case "real": return Float;
            case "decimal": case "numeric": return new SqlTy(SqlType.Decimal, -1, a == 0 ? 18 : a, b);
            case "money": case "smallmoney": return new SqlTy(SqlType.Decimal, -1, 19, 4);
            case "datetime": case "smalldatetime": return DateTime;
            // Datetimeoffset becomes DateTime2 in this stub, and DateTimeOffset values store only
            // their local DateTime, so the offset is dropped, unlike SQL Server, which keeps it.
            case "datetime2": case "datetimeoffset": return DateTime2;
            case "date": return new SqlTy(SqlType.Date);
            case "uniqueidentifier": return Guid;
            // Time and xml are handled as plain strings in this stub, unlike SQL Server, where
            // they are distinct types.
            case "nvarchar": case "varchar": case "nchar": case "char": case "text": case "ntext": case "sysname": case "xml": case "time":
                // A string type with no length is unbounded here, unlike SQL Server, which takes 1
                // in a declaration and 30 in CAST.
                return new SqlTy(SqlType.NVarChar, max || a == 0 ? -1 : a);
            case "varbinary": case "binary": case "image": case "rowversion": case "timestamp": case "blob": return VarBinary;
            default: return null;
        }
    }

    public ColumnInfo ToColumn(string name) => Type switch
    {
        SqlType.Decimal => new ColumnInfo(name, Type, Precision == 0 ? 18 : Precision, Scale),
        SqlType.NVarChar => new ColumnInfo(name, Type, 0, 0, MaxLength > 0 && MaxLength <= 4000 ? MaxLength : -1),
        _ => new ColumnInfo(name, Type)
    };
}

internal static class Values
{
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";
    static readonly DateTime SqlZero = new(1900, 1, 1);

    public static string DateText(DateTime d) => d.ToString(DateFormat, CultureInfo.InvariantCulture);
    public static string GuidText(Guid g) => g.ToString("D").ToUpperInvariant();

    /// <summary>.NET value (from a client parameter or a result) to the SQLite storage form.</summary>
    public static object ToStorage(object v)
    {
        switch (v)
        {
            case null: case DBNull: return null;
            case bool b: return b ? 1L : 0L;
            case byte x: return (long)x;
            case sbyte x: return (long)x;
            case short x: return (long)x;
            case ushort x: return (long)x;
            case int x: return (long)x;
            case uint x: return (long)x;
            case long x: return x;
            case float f: return (double)f;
            case double d: return d;
            case decimal m: return (double)m;
            case DateTime d: return DateText(d);
            case DateTimeOffset o: return DateText(o.DateTime);
            case DateOnly d: return DateText(d.ToDateTime(TimeOnly.MinValue));
            case TimeSpan t: return t.ToString();
            case Guid g: return GuidText(g);
            case string s: return s;
            case byte[] b: return b;
            case char c: return c.ToString();
            default: return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Converts a storage value to the storage form of a SQL Server type (what an assignment or CAST does).</summary>
    public static object Coerce(object v, SqlTy ty)
    {
        if (v == null || ty == null) return v;
        try
        {
            switch (ty.Type)
            {
                case SqlType.Bit:
                    if (v is string bs) return bs.Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : bs.Equals("false", StringComparison.OrdinalIgnoreCase) ? 0L : (ToDouble(bs) != 0 ? 1L : 0L);
                    return ToDouble(v) != 0 ? 1L : 0L;
                case SqlType.TinyInt: case SqlType.SmallInt: case SqlType.Int: case SqlType.BigInt:
                    // No range check is made for tinyint, smallint or int, so an out-of-range
                    // value passes as a long, unlike SQL Server, which raises an arithmetic
                    // overflow.
                    if (v is long) return v;
                    if (v is double dd) return (long)Math.Truncate(dd);
                    // A string such as '1.5' is truncated to 1 here, unlike SQL Server, which
                    // fails the conversion to int.
                    if (v is string s0) { s0 = s0.Trim(); if (s0 == "") return 0L; return long.TryParse(s0, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l) ? l : (long)Math.Truncate(ToDouble(s0)); }
                    return Convert.ToInt64(v, CultureInfo.InvariantCulture);
                case SqlType.Float: case SqlType.Real: case SqlType.Decimal:
                    var d = ToDouble(v);
                    // Decimals are kept as doubles, so digits beyond double precision are lost and
                    // no precision overflow is raised, unlike SQL Server's exact decimal.
                    if (ty.Type == SqlType.Decimal) d = Math.Round(d, ty.Scale, MidpointRounding.AwayFromZero);
                    return d;
                case SqlType.DateTime: case SqlType.DateTime2: case SqlType.Date:
                    var dt = ToDate(v);
                    if (dt == null) return null;
                    return DateText(ty.Type == SqlType.Date ? dt.Value.Date : dt.Value);
                case SqlType.UniqueIdentifier:
                    if (v is byte[] gb && gb.Length == 16) return GuidText(new Guid(gb));
                    return System.Guid.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), out var g) ? GuidText(g) : v;
                case SqlType.NVarChar:
                    if (v is double d2) return d2.ToString("0.###############", CultureInfo.InvariantCulture);
                    if (v is byte[]) return v;
                    var str = Convert.ToString(v, CultureInfo.InvariantCulture);
                    // Over-long strings are cut silently even on assignment, unlike SQL Server,
                    // which by default raises a truncation error when inserting.
                    if (ty.MaxLength > 0 && str.Length > ty.MaxLength) str = str.Substring(0, ty.MaxLength);
                    return str;
                case SqlType.VarBinary:
                    return v is string s2 ? System.Text.Encoding.Unicode.GetBytes(s2) : v;
            }
        }
        catch (FormatException) { throw new SqlErrorException($"Conversion failed when converting the value '{v}' to data type {ty.Type.ToString().ToLowerInvariant()}.", 245); }
        catch (OverflowException) { throw new SqlErrorException($"Arithmetic overflow error converting to data type {ty.Type.ToString().ToLowerInvariant()}.", 8115); }
        return v;
    }

    public static double ToDouble(object v) => v switch
    {
        null => 0,
        long l => l,
        double d => d,
        string s => s.Trim() == "" ? 0 : double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture),
        _ => Convert.ToDouble(v, CultureInfo.InvariantCulture)
    };

    static readonly string[] DateFormats =
    {
        DateFormat, "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.FFF",
        "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", "yyyy-MM-dd HH:mm:ss.FFFFFFFzzz", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "MM/dd/yyyy", "MM/dd/yyyy HH:mm:ss"
    };

    public static DateTime? ToDate(object v)
    {
        switch (v)
        {
            case null: return null;
            case DateTime d: return d;
            case long l: return SqlZero.AddDays(l);
            case double x: return SqlZero.AddDays(x);
            case string s:
                s = s.Trim();
                if (s == "") return SqlZero;
                if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var r)) return r;
                if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out r)) return r;
                throw new SqlErrorException("Conversion failed when converting date and/or time from character string.", 241);
        }
        return null;
    }

    /// <summary>Storage value to the .NET value the front end sends for a column of type <paramref name="ty"/>.</summary>
    public static object ToClient(object v, SqlTy ty)
    {
        if (v == null || v is DBNull) return null;
        try
        {
            switch (ty.Type)
            {
                case SqlType.TinyInt: return (byte)Convert.ToInt64(Coerce(v, SqlTy.BigInt));
                case SqlType.SmallInt: return (short)Convert.ToInt64(Coerce(v, SqlTy.BigInt));
                case SqlType.Int: return (int)Convert.ToInt64(Coerce(v, SqlTy.BigInt));
                case SqlType.BigInt: return Convert.ToInt64(Coerce(v, SqlTy.BigInt));
                case SqlType.Bit: return Convert.ToInt64(Coerce(v, SqlTy.Bit)) != 0;
                case SqlType.Float: return ToDouble(v);
                case SqlType.Real: return (float)ToDouble(v);
                case SqlType.Decimal: return (decimal)ToDouble(v);
                case SqlType.DateTime: case SqlType.DateTime2: case SqlType.Date:
                    var d = ToDate(v).Value;
                    return ty.Type == SqlType.Date ? d.Date : d;
                case SqlType.UniqueIdentifier:
                    if (v is byte[] b && b.Length == 16) return new Guid(b);
                    return Guid.Parse(Convert.ToString(v, CultureInfo.InvariantCulture));
                case SqlType.NVarChar:
                    // Bytes are read as UTF-8 here, unlike SQL Server, which reads varbinary cast
                    // to nvarchar as UTF-16.
                    if (v is byte[] bb) return System.Text.Encoding.UTF8.GetString(bb);
                    return v is double dv ? dv.ToString("0.###############", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
                case SqlType.VarBinary:
                    return v is byte[] ? v : System.Text.Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
            }
        }
        catch (Exception e) when (e is not SqlErrorException)
        {
            throw new SqlErrorException($"Conversion failed when converting the value '{v}' to data type {ty.Type.ToString().ToLowerInvariant()}.", 245);
        }
        return v;
    }

    /// <summary>Type of a storage value when nothing else tells it.</summary>
    public static SqlTy OfStorage(object v) => v switch
    {
        long l => l is >= int.MinValue and <= int.MaxValue ? SqlTy.Int : SqlTy.BigInt,
        double => SqlTy.Float,
        byte[] => SqlTy.VarBinary,
        _ => SqlTy.NVarChar
    };

    public static bool IsTrue(object v) => v switch { null => false, long l => l != 0, double d => d != 0, string s => s != "" && s != "0", _ => true };
}
