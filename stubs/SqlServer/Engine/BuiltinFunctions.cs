// Stand-in for SQL Server (not a real server): SQL Server's built-in functions that SQLite lacks,
// registered on each database connection (dates in the stand-in's fixed text form).
using System.Globalization;

namespace SqlServerStandIn.Engine;

internal static class BuiltinFunctions
{
    public static void Register(Database db)
    {
        var c = db.Conn;
        c.CreateFunction("getdate", () => Values.DateText(DateTime.Now), false);
        c.CreateFunction("getutcdate", () => Values.DateText(DateTime.UtcNow), false);
        c.CreateFunction("newid", () => Values.GuidText(Guid.NewGuid()), false);
        c.CreateFunction("__tobit", (object x) => x == null || x is DBNull ? null : Values.Coerce(x, SqlTy.Bit), true);
        c.CreateFunction("__toint", (object x) => x == null || x is DBNull ? null : Values.Coerce(x, SqlTy.BigInt), true);
        c.CreateFunction("__todatetime", (object x) => x == null || x is DBNull ? null : Values.Coerce(x, SqlTy.DateTime), true);
        c.CreateFunction("__todate", (object x) => x == null || x is DBNull ? null : Values.Coerce(x, new SqlTy(SqlType.Date)), true);
        c.CreateFunction("__totext", (object[] a) =>
        {
            if (a.Length == 0 || a[0] == null || a[0] is DBNull) return null;
            var s = Values.Coerce(a[0], SqlTy.NVarChar) as string;
            if (a.Length > 1 && a[1] is long n && n > 0 && s != null && s.Length > n) s = s.Substring(0, (int)n);
            return (object)s;
        }, true);
        c.CreateFunction("__left", (string s, long n) => s == null ? null : s.Substring(0, (int)Math.Clamp(n, 0, s.Length)), true);
        c.CreateFunction("__right", (string s, long n) => s == null ? null : s.Substring(s.Length - (int)Math.Clamp(n, 0, s.Length)), true);
        c.CreateFunction("len", (object s) => s == null || s is DBNull ? (long?)null : Convert.ToString(s, CultureInfo.InvariantCulture).TrimEnd(' ').Length, true);
        c.CreateFunction("datalength", (object s) => s switch { null or DBNull => (long?)null, byte[] b => b.Length, string t => t.Length * 2L, _ => 8L }, true);
        c.CreateFunction("charindex", (object[] a) =>
        {
            if (a.Length < 2 || a[0] is null or DBNull || a[1] is null or DBNull) return (long?)null;
            string find = Convert.ToString(a[0], CultureInfo.InvariantCulture), within = Convert.ToString(a[1], CultureInfo.InvariantCulture);
            int start = a.Length > 2 && a[2] is long l && l > 1 ? (int)l - 1 : 0;
            if (start > within.Length) return 0L;
            return within.IndexOf(find, start, StringComparison.OrdinalIgnoreCase) + 1L;
        }, true);
        c.CreateFunction("concat", (object[] a) => string.Concat(a.Select(x => x is null or DBNull ? "" : Values.Coerce(x, SqlTy.NVarChar) as string)), true);
        c.CreateFunction("dateadd", (string part, object n, object d) =>
        {
            var dt = Values.ToDate(d is DBNull ? null : d);
            if (dt == null || n is null or DBNull) return null;
            double k = Values.ToDouble(n);
            DateTime r = Part(part) switch
            {
                "year" => dt.Value.AddYears((int)k), "quarter" => dt.Value.AddMonths(3 * (int)k), "month" => dt.Value.AddMonths((int)k),
                "week" => dt.Value.AddDays(7 * (int)k), "hour" => dt.Value.AddHours((int)k), "minute" => dt.Value.AddMinutes((int)k),
                "second" => dt.Value.AddSeconds((int)k), "millisecond" => dt.Value.AddMilliseconds((int)k),
                _ => dt.Value.AddDays((int)k)
            };
            return Values.DateText(r);
        }, true);
        c.CreateFunction("datediff", (string part, object a, object b) =>
        {
            var x = Values.ToDate(a is DBNull ? null : a); var y = Values.ToDate(b is DBNull ? null : b);
            if (x == null || y == null) return (long?)null;
            var p = Part(part);
            return p switch
            {
                "year" => y.Value.Year - x.Value.Year,
                "quarter" => (y.Value.Year - x.Value.Year) * 4 + (y.Value.Month - 1) / 3 - (x.Value.Month - 1) / 3,
                "month" => (y.Value.Year - x.Value.Year) * 12 + y.Value.Month - x.Value.Month,
                "week" => (long)Math.Floor((y.Value.Date - x.Value.Date).TotalDays / 7),
                "hour" => (long)Math.Floor((Trunc(y.Value, TimeSpan.TicksPerHour) - Trunc(x.Value, TimeSpan.TicksPerHour)).TotalHours),
                "minute" => (long)Math.Floor((Trunc(y.Value, TimeSpan.TicksPerMinute) - Trunc(x.Value, TimeSpan.TicksPerMinute)).TotalMinutes),
                "second" => (long)Math.Floor((Trunc(y.Value, TimeSpan.TicksPerSecond) - Trunc(x.Value, TimeSpan.TicksPerSecond)).TotalSeconds),
                "millisecond" => (long)(y.Value - x.Value).TotalMilliseconds,
                _ => (long)(y.Value.Date - x.Value.Date).TotalDays
            };
        }, true);
        c.CreateFunction("datepart", (string part, object d) => DatePart(part, d), true);
        c.CreateFunction("datename", (string part, object d) => Convert.ToString(DatePart(part, d), CultureInfo.InvariantCulture), true);
        c.CreateFunction("year", (object d) => DatePart("year", d), true);
        c.CreateFunction("month", (object d) => DatePart("month", d), true);
        c.CreateFunction("day", (object d) => DatePart("day", d), true);
        c.CreateFunction<double?, double?>("floor", (double? x) => x == null ? (double?)null : Math.Floor(x.Value), true);
        c.CreateFunction<double?, double?>("ceiling", (double? x) => x == null ? (double?)null : Math.Ceiling(x.Value), true);
        c.CreateFunction<double?, double?, double?>("power", (double? x, double? y) => x == null || y == null ? (double?)null : Math.Pow(x.Value, y.Value), true);
        c.CreateFunction<double?, double?>("sqrt", (double? x) => x == null ? (double?)null : Math.Sqrt(x.Value), true);
        c.CreateFunction("space", (long n) => new string(' ', (int)Math.Max(0, n)), true);
        c.CreateFunction("replicate", (string s, long n) => s == null ? null : string.Concat(Enumerable.Repeat(s, (int)Math.Max(0, n))), true);
        c.CreateFunction<object>("object_id", (object[] a) =>
            a.Length == 0 ? null : Catalog.ObjectId(db, a[0] as string, a.Length > 1 ? a[1] as string : null), false);
        c.CreateFunction<string>("db_name", (object[] a) => db.Name, true);
        c.CreateFunction<string>("schema_name", (object[] a) => "dbo", true);
        c.CreateFunction<string>("object_schema_name", (object[] a) => "dbo", true);
        c.CreateFunction("serverproperty", (string p) => (p ?? "").ToLowerInvariant() switch
        {
            "engineedition" => (object)3L, "collation" => "SQL_Latin1_General_CP1_CI_AS", "productversion" => "16.0.1000.6",
            "isxtpsupported" => 0L, "edition" => "Developer Edition (64-bit)", _ => null
        }, true);
    }

    static long Ticks(DateTime d) => d.Ticks;
    static DateTime Trunc(DateTime d, long unit) => new(d.Ticks - d.Ticks % unit);

    static string Part(string p) => (p ?? "day").Trim('\'').ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "wk" or "ww" or "week" => "week", "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute", "ss" or "s" or "second" => "second",
        "ms" or "millisecond" => "millisecond", "dw" or "weekday" => "weekday", "dy" or "y" or "dayofyear" => "dayofyear", _ => "day"
    };

    static long? DatePart(string part, object d)
    {
        var dt = Values.ToDate(d is DBNull ? null : d);
        if (dt == null) return null;
        var v = dt.Value;
        return Part(part) switch
        {
            "year" => v.Year, "quarter" => (v.Month - 1) / 3 + 1, "month" => v.Month, "week" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(v, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
            "hour" => v.Hour, "minute" => v.Minute, "second" => v.Second, "millisecond" => v.Millisecond, "weekday" => (int)v.DayOfWeek + 1, "dayofyear" => v.DayOfYear,
            _ => v.Day
        };
    }
}
