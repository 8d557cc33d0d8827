// Stand-in for SQL Server (not a real server): TYPE_INFO decoding of RPC parameters and encoding of
// result columns and values for the TDS protocol front end. Written from the [MS-TDS] documentation.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn.Tds;

/// <summary>A parsed TYPE_INFO of an incoming parameter.</summary>
internal sealed class TypeInfo
{
    public byte Type;
    public int MaxLength;
    public byte Precision;
    public byte Scale;
    public byte[] Collation;
    public bool IsPlp;
}

internal static class TdsTypes
{
    /// <summary>The default collation sent at login and with every character column: Latin1_General_CI_AS-like (LCID 0x0409, CI, AS, KS, WS).</summary>
    public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x00 };

    private static readonly DateTime SqlEpoch = new(1900, 1, 1);

    static TdsTypes()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    // ---------------------------------------------------------------- incoming parameters

    public static TypeInfo ReadTypeInfo(TdsReader r)
    {
        var t = new TypeInfo { Type = r.Byte() };
        switch (t.Type)
        {
            case TdsType.Null: t.MaxLength = 0; break;
            case TdsType.Int1: case TdsType.Bit: t.MaxLength = 1; break;
            case TdsType.Int2: t.MaxLength = 2; break;
            case TdsType.Int4: case TdsType.DateTim4: case TdsType.Flt4: case TdsType.Money4: t.MaxLength = 4; break;
            case TdsType.Money: case TdsType.DateTime: case TdsType.Flt8: case TdsType.Int8: t.MaxLength = 8; break;
            case TdsType.Guid: case TdsType.IntN: case TdsType.BitN: case TdsType.FltN: case TdsType.MoneyN: case TdsType.DateTimN:
            case TdsType.Char: case TdsType.VarChar: case TdsType.Binary: case TdsType.VarBinary:
                t.MaxLength = r.Byte();
                break;
            case TdsType.Decimal: case TdsType.Numeric: case TdsType.DecimalN: case TdsType.NumericN:
                t.MaxLength = r.Byte(); t.Precision = r.Byte(); t.Scale = r.Byte();
                break;
            case TdsType.DateN: t.MaxLength = 3; break;
            case TdsType.TimeN: case TdsType.DateTime2N: case TdsType.DateTimeOffsetN:
                t.Scale = r.Byte();
                break;
            case TdsType.BigVarBinary: case TdsType.BigBinary:
                t.MaxLength = r.UShort(); t.IsPlp = t.MaxLength == 0xFFFF;
                break;
            case TdsType.BigVarChar: case TdsType.BigChar: case TdsType.NVarChar: case TdsType.NChar:
                t.MaxLength = r.UShort(); t.IsPlp = t.MaxLength == 0xFFFF; t.Collation = r.Bytes(5);
                break;
            case TdsType.Xml:
                t.IsPlp = true;
                if (r.Byte() != 0) { r.BVarChar(); r.BVarChar(); r.UsVarChar(); }
                break;
            case TdsType.Text: case TdsType.NText:
                t.MaxLength = r.Int(); t.Collation = r.Bytes(5);
                break;
            case TdsType.Image:
                t.MaxLength = r.Int();
                break;
            default:
                // Any type outside this switch ends the call with an error, among them
                // sql_variant, UDT and table-valued parameters, which SQL Server accepts as RPC
                // parameters.
                throw new SqlErrorException($"Desteklenmeyen parametre tipi 0x{t.Type:X2}.", 8016);
        }
        return t;
    }

    /// <summary>Reads one parameter value of the given TYPE_INFO and maps it to a contract type and CLR value.</summary>
    public static (SqlType Type, object Value) ReadValue(TdsReader r, TypeInfo t)
    {
        switch (t.Type)
        {
            case TdsType.Null: return (SqlType.NVarChar, null);
            case TdsType.Int1: return (SqlType.TinyInt, r.Byte());
            case TdsType.Bit: return (SqlType.Bit, r.Byte() != 0);
            case TdsType.Int2: return (SqlType.SmallInt, r.Short());
            case TdsType.Int4: return (SqlType.Int, r.Int());
            case TdsType.Int8: return (SqlType.BigInt, r.Long());
            case TdsType.Flt4: return (SqlType.Real, BitConverter.Int32BitsToSingle(r.Int()));
            case TdsType.Flt8: return (SqlType.Float, BitConverter.Int64BitsToDouble(r.Long()));
            // money and smallmoney parameters come back typed as SqlType.Decimal in this stub,
            // whereas SQL Server keeps them as the money types.
            case TdsType.Money: return (SqlType.Decimal, ReadMoney8(r));
            case TdsType.Money4: return (SqlType.Decimal, r.Int() / 10000m);
            case TdsType.DateTime: return (SqlType.DateTime, ReadDateTime8(r));
            case TdsType.DateTim4: return (SqlType.DateTime, ReadDateTime4(r));
        }

        if (t.IsPlp)
        {
            var bytes = ReadPlp(r);
            return t.Type switch
            {
                TdsType.BigVarBinary or TdsType.BigBinary => (SqlType.VarBinary, bytes),
                TdsType.BigVarChar or TdsType.BigChar => (SqlType.NVarChar, bytes == null ? null : EncodingOf(t.Collation).GetString(bytes)),
                _ => (SqlType.NVarChar, bytes == null ? null : Encoding.Unicode.GetString(bytes)),
            };
        }

        switch (t.Type)
        {
            case TdsType.BigVarBinary: case TdsType.BigBinary:
            case TdsType.BigVarChar: case TdsType.BigChar: case TdsType.NVarChar: case TdsType.NChar:
            {
                var len = r.UShort();
                if (len == 0xFFFF) return (t.Type is TdsType.BigVarBinary or TdsType.BigBinary ? SqlType.VarBinary : SqlType.NVarChar, null);
                var b = r.Bytes(len);
                return t.Type switch
                {
                    TdsType.BigVarBinary or TdsType.BigBinary => (SqlType.VarBinary, b),
                    TdsType.NVarChar or TdsType.NChar => (SqlType.NVarChar, Encoding.Unicode.GetString(b)),
                    _ => (SqlType.NVarChar, EncodingOf(t.Collation).GetString(b)),
                };
            }
            case TdsType.Text: case TdsType.NText: case TdsType.Image:
            {
                var len = r.Int();
                if (len < 0) return (t.Type == TdsType.Image ? SqlType.VarBinary : SqlType.NVarChar, null);
                var b = r.Bytes(len);
                return t.Type switch
                {
                    TdsType.Image => (SqlType.VarBinary, b),
                    TdsType.NText => (SqlType.NVarChar, Encoding.Unicode.GetString(b)),
                    _ => (SqlType.NVarChar, EncodingOf(t.Collation).GetString(b)),
                };
            }
        }

        // one-byte length prefixed values
        var n = r.Byte();
        switch (t.Type)
        {
            case TdsType.IntN:
                var intType = t.MaxLength switch { 1 => SqlType.TinyInt, 2 => SqlType.SmallInt, 4 => SqlType.Int, _ => SqlType.BigInt };
                if (n == 0) return (intType, null);
                return n switch
                {
                    1 => (intType, (object)r.Byte()),
                    2 => (intType, r.Short()),
                    4 => (intType, r.Int()),
                    8 => (intType, r.Long()),
                    _ => throw new InvalidDataException("Geçersiz INTN uzunluğu."),
                };
            case TdsType.BitN:
                return (SqlType.Bit, n == 0 ? null : r.Byte() != 0);
            case TdsType.FltN:
                var fltType = t.MaxLength == 4 ? SqlType.Real : SqlType.Float;
                if (n == 0) return (fltType, null);
                return n == 4 ? (fltType, BitConverter.Int32BitsToSingle(r.Int())) : (fltType, BitConverter.Int64BitsToDouble(r.Long()));
            case TdsType.MoneyN:
                if (n == 0) return (SqlType.Decimal, null);
                return n == 4 ? (SqlType.Decimal, r.Int() / 10000m) : (SqlType.Decimal, ReadMoney8(r));
            case TdsType.DateTimN:
                if (n == 0) return (SqlType.DateTime, null);
                return n == 4 ? (SqlType.DateTime, ReadDateTime4(r)) : (SqlType.DateTime, ReadDateTime8(r));
            case TdsType.Decimal: case TdsType.Numeric: case TdsType.DecimalN: case TdsType.NumericN:
                if (n == 0) return (SqlType.Decimal, null);
                return (SqlType.Decimal, ReadDecimal(r, n, t.Scale));
            case TdsType.Guid:
                if (n == 0) return (SqlType.UniqueIdentifier, null);
                return (SqlType.UniqueIdentifier, new Guid(r.Bytes(16)));
            case TdsType.DateN:
                if (n == 0) return (SqlType.Date, null);
                return (SqlType.Date, DateTime.MinValue.AddDays(ReadUInt24(r)));
            case TdsType.TimeN:
                if (n == 0) return (SqlType.NVarChar, null);
                // time parameters come back as a string in the constant ("c") TimeSpan format and
                // typed NVarChar, whereas SQL Server keeps them as the time type.
                return (SqlType.NVarChar, new TimeSpan(ReadTimeTicks(r, n, t.Scale)).ToString("c", CultureInfo.InvariantCulture));
            case TdsType.DateTime2N:
            {
                if (n == 0) return (SqlType.DateTime2, null);
                var ticks = ReadTimeTicks(r, n - 3, t.Scale);
                var days = ReadUInt24(r);
                return (SqlType.DateTime2, DateTime.MinValue.AddDays(days).AddTicks(ticks));
            }
            case TdsType.DateTimeOffsetN:
            {
                if (n == 0) return (SqlType.DateTime2, null);
                var ticks = ReadTimeTicks(r, n - 5, t.Scale);
                var days = ReadUInt24(r);
                var offset = r.Short();
                var utc = DateTime.MinValue.AddDays(days).AddTicks(ticks);
                // The wire carries UTC date and time plus an offset in minutes; here the offset is
                // added and the result is returned as a DateTime2, so the offset itself is lost,
                // whereas SQL Server keeps the datetimeoffset type and its offset.
                return (SqlType.DateTime2, utc.AddMinutes(offset));
            }
            case TdsType.Char: case TdsType.VarChar:
                return (SqlType.NVarChar, n == 0 ? null : EncodingOf(null).GetString(r.Bytes(n)));
            case TdsType.Binary: case TdsType.VarBinary:
                return (SqlType.VarBinary, n == 0 ? null : r.Bytes(n));
        }
        throw new SqlErrorException($"Desteklenmeyen parametre tipi 0x{t.Type:X2}.", 8016);
    }

    private static decimal ReadMoney8(TdsReader r)
    {
        var hi = (long)r.Int();
        var lo = (long)r.UInt();
        return ((hi << 32) | lo) / 10000m;
    }

    private static DateTime ReadDateTime8(TdsReader r)
    {
        var days = r.Int();
        var ticks = r.UInt();
        return SqlEpoch.AddDays(days).AddMilliseconds((int)(ticks / 0.3 + 0.5));
    }

    private static DateTime ReadDateTime4(TdsReader r)
    {
        var days = r.UShort();
        var minutes = r.UShort();
        return SqlEpoch.AddDays(days).AddMinutes(minutes);
    }

    private static int ReadUInt24(TdsReader r) => r.Byte() | (r.Byte() << 8) | (r.Byte() << 16);

    private static long ReadTimeTicks(TdsReader r, int length, int scale)
    {
        long v = 0;
        for (var i = 0; i < length; i++) v |= (long)r.Byte() << (8 * i);
        for (var i = scale; i < 7; i++) v *= 10;
        return v;
    }

    private static decimal ReadDecimal(TdsReader r, int length, int scale)
    {
        var sign = r.Byte();
        var mag = r.Bytes(length - 1);
        var big = new BigInteger(mag, isUnsigned: true, isBigEndian: false);
        decimal value;
        if (big.GetBitLength() <= 96)
        {
            var bytes = new byte[12];
            big.TryWriteBytes(bytes, out _, isUnsigned: true);
            // The scale is capped at 28, the most System.Decimal allows, while a SQL Server
            // decimal may have a scale of up to 38.
            value = new decimal(BitConverter.ToInt32(bytes, 0), BitConverter.ToInt32(bytes, 4), BitConverter.ToInt32(bytes, 8), false, (byte)Math.Min(scale, 28));
        }
        else
        {
            // Values wider than 96 bits go through double here and keep only about 15 to 17
            // significant digits, whereas a SQL Server decimal holds up to 38 digits exactly.
            value = (decimal)(double)big / (decimal)Math.Pow(10, scale);
        }
        return sign == 0 ? -value : value;
    }

    /// <summary>PLP body: ULONGLONG total length (all ones = NULL), then chunks each with a ULONG length, ending with a zero chunk.</summary>
    private static byte[] ReadPlp(TdsReader r)
    {
        var total = r.ULong();
        if (total == ulong.MaxValue) return null;
        using var ms = new MemoryStream(total == 0xFFFFFFFFFFFFFFFE ? 256 : (int)Math.Min(total, int.MaxValue / 2));
        while (true)
        {
            var chunk = r.Int();
            if (chunk == 0) break;
            ms.Write(r.Bytes(chunk));
        }
        return ms.ToArray();
    }

    /// <summary>A code page for a collation's LCID (non-Unicode parameters only).</summary>
    public static Encoding EncodingOf(byte[] collation)
    {
        var lcid = collation == null ? 0x0409 : (collation[0] | (collation[1] << 8) | ((collation[2] & 0x0F) << 16));
        // Only the LCIDs listed get their own code page and every other one falls back to 1252;
        // the sort ID and the flag bits of the collation are not looked at, whereas SQL Server
        // takes the code page from the whole collation.
        var codePage = (lcid & 0xFFFF) switch
        {
            0x041F => 1254,
            0x0419 or 0x0402 or 0x0422 or 0x0423 or 0x0C1A => 1251,
            0x0408 => 1253,
            0x0405 or 0x0415 or 0x040E or 0x041B or 0x0424 or 0x041A or 0x0418 => 1250,
            0x0425 or 0x0426 or 0x0427 => 1257,
            0x0411 => 932,
            0x0804 => 936,
            0x0412 => 949,
            0x0404 => 950,
            _ => 1252,
        };
        try { return Encoding.GetEncoding(codePage); }
        catch { return Encoding.Latin1; }
    }

    // ---------------------------------------------------------------- outgoing columns and values

    /// <summary>How a result column is sent.</summary>
    internal sealed class ColumnPlan
    {
        public ColumnInfo Column;
        public SqlType Type;
        public bool Plp;
        public int MaxBytes;
        public byte Precision;
        public byte Scale;
        public byte DecimalBytes;
    }

    public static ColumnPlan[] Plan(ResultSet rs)
    {
        var plans = new ColumnPlan[rs.Columns.Count];
        for (var i = 0; i < plans.Length; i++)
        {
            var c = rs.Columns[i];
            var p = new ColumnPlan { Column = c, Type = c.Type };
            switch (c.Type)
            {
                case SqlType.Decimal:
                    if (c.Precision is > 0 and <= 38)
                    {
                        p.Precision = (byte)c.Precision;
                        p.Scale = (byte)Math.Clamp(c.Scale, 0, p.Precision);
                    }
                    else
                    {
                        // precision not known (a computed value): wide enough for every value in the column
                        var scale = Math.Clamp(c.Scale, 0, 28);
                        foreach (var row in rs.Rows)
                            if (i < row.Length && row[i] is decimal d) scale = Math.Max(scale, (int)d.Scale);
                        p.Precision = 38;
                        p.Scale = (byte)Math.Min(scale, 28);
                    }
                    p.DecimalBytes = p.Precision <= 9 ? (byte)5 : p.Precision <= 19 ? (byte)9 : p.Precision <= 28 ? (byte)13 : (byte)17;
                    break;
                case SqlType.NVarChar:
                {
                    var longest = 0;
                    foreach (var row in rs.Rows)
                        if (i < row.Length && row[i] != null && row[i] is not DBNull) longest = Math.Max(longest, AsString(row[i]).Length);
                    // PLP only for values that need it: SqlClient 6.1 can fail reading large PLP-heavy results
                    // over a loopback socket, and nvarchar(4000) reads the same as nvarchar(max) for a client
                    p.Plp = longest > 4000;
                    p.MaxBytes = p.Plp ? 0xFFFF : (c.MaxLength is > 0 and <= 4000 ? Math.Max(c.MaxLength, longest) : 4000) * 2;
                    break;
                }
                case SqlType.VarBinary:
                {
                    var longest = 0;
                    foreach (var row in rs.Rows)
                        if (i < row.Length && row[i] is byte[] b) longest = Math.Max(longest, b.Length);
                    p.Plp = longest > 8000;
                    p.MaxBytes = p.Plp ? 0xFFFF : (c.MaxLength is > 0 and <= 8000 ? Math.Max(c.MaxLength, longest) : 8000);
                    break;
                }
            }
            plans[i] = p;
        }
        return plans;
    }

    /// <summary>TYPE_INFO of a result column.</summary>
    public static void WriteTypeInfo(TdsWriter w, ColumnPlan p)
    {
        switch (p.Type)
        {
            case SqlType.TinyInt: w.Byte(TdsType.IntN); w.Byte(1); break;
            case SqlType.SmallInt: w.Byte(TdsType.IntN); w.Byte(2); break;
            case SqlType.Int: w.Byte(TdsType.IntN); w.Byte(4); break;
            case SqlType.BigInt: w.Byte(TdsType.IntN); w.Byte(8); break;
            case SqlType.Bit: w.Byte(TdsType.BitN); w.Byte(1); break;
            case SqlType.Float: w.Byte(TdsType.FltN); w.Byte(8); break;
            case SqlType.Real: w.Byte(TdsType.FltN); w.Byte(4); break;
            case SqlType.Decimal: w.Byte(TdsType.DecimalN); w.Byte(p.DecimalBytes); w.Byte(p.Precision); w.Byte(p.Scale); break;
            case SqlType.DateTime: w.Byte(TdsType.DateTimN); w.Byte(8); break;
            // datetime2 columns are always declared with scale 7, so WriteValue always sends 8
            // bytes for them (5 of time, 3 of date), whereas SQL Server sends the scale the column
            // was declared with.
            case SqlType.DateTime2: w.Byte(TdsType.DateTime2N); w.Byte(7); break;
            case SqlType.Date: w.Byte(TdsType.DateN); break;
            case SqlType.UniqueIdentifier: w.Byte(TdsType.Guid); w.Byte(16); break;
            // Every nvarchar column carries DefaultCollation here, whereas SQL Server sends the
            // collation of each column.
            case SqlType.NVarChar: w.Byte(TdsType.NVarChar); w.UShort((ushort)p.MaxBytes); w.Bytes(DefaultCollation); break;
            case SqlType.VarBinary: w.Byte(TdsType.BigVarBinary); w.UShort((ushort)p.MaxBytes); break;
            default: throw new InvalidOperationException("Bilinmeyen sütun tipi " + p.Type);
        }
    }

    /// <summary>One value of a result column, converting loosely from what the engine handed back.</summary>
    public static void WriteValue(TdsWriter w, ColumnPlan p, object v)
    {
        if (v is DBNull) v = null;
        switch (p.Type)
        {
            case SqlType.TinyInt:
                if (v == null) { w.Byte(0); break; }
                w.Byte(1); w.Byte(Convert.ToByte(NumberOf(v), CultureInfo.InvariantCulture)); break;
            case SqlType.SmallInt:
                if (v == null) { w.Byte(0); break; }
                w.Byte(2); w.UShort((ushort)Convert.ToInt16(NumberOf(v), CultureInfo.InvariantCulture)); break;
            case SqlType.Int:
                if (v == null) { w.Byte(0); break; }
                w.Byte(4); w.Int(Convert.ToInt32(NumberOf(v), CultureInfo.InvariantCulture)); break;
            case SqlType.BigInt:
                if (v == null) { w.Byte(0); break; }
                w.Byte(8); w.Long(Convert.ToInt64(NumberOf(v), CultureInfo.InvariantCulture)); break;
            case SqlType.Bit:
                if (v == null) { w.Byte(0); break; }
                w.Byte(1); w.Byte(AsBool(v) ? (byte)1 : (byte)0); break;
            case SqlType.Float:
                if (v == null) { w.Byte(0); break; }
                w.Byte(8); w.Long(BitConverter.DoubleToInt64Bits(Convert.ToDouble(NumberOf(v), CultureInfo.InvariantCulture))); break;
            case SqlType.Real:
                if (v == null) { w.Byte(0); break; }
                w.Byte(4); w.Int(BitConverter.SingleToInt32Bits(Convert.ToSingle(NumberOf(v), CultureInfo.InvariantCulture))); break;
            case SqlType.Decimal:
                if (v == null) { w.Byte(0); break; }
                WriteDecimal(w, p, Convert.ToDecimal(NumberOf(v), CultureInfo.InvariantCulture)); break;
            case SqlType.DateTime:
            {
                if (v == null) { w.Byte(0); break; }
                var d = AsDateTime(v);
                var days = (int)(d.Date - SqlEpoch).TotalDays;
                var ticks = (long)(d.TimeOfDay.Ticks / (double)TimeSpan.TicksPerMillisecond * 0.3 + 0.5);
                if (ticks >= 300L * 86400) { days++; ticks = 0; }
                w.Byte(8); w.Int(days); w.UInt((uint)ticks); break;
            }
            case SqlType.DateTime2:
            {
                if (v == null) { w.Byte(0); break; }
                var d = AsDateTime(v);
                var t = d.TimeOfDay.Ticks;
                w.Byte(8);
                for (var i = 0; i < 5; i++) w.Byte((byte)(t >> (8 * i)));
                WriteUInt24(w, (int)(d.Date - DateTime.MinValue).TotalDays);
                break;
            }
            case SqlType.Date:
                if (v == null) { w.Byte(0); break; }
                w.Byte(3); WriteUInt24(w, (int)(AsDateTime(v).Date - DateTime.MinValue).TotalDays); break;
            case SqlType.UniqueIdentifier:
                if (v == null) { w.Byte(0); break; }
                w.Byte(16); w.Bytes(AsGuid(v).ToByteArray()); break;
            case SqlType.NVarChar:
            {
                var bytes = v == null ? null : Encoding.Unicode.GetBytes(AsString(v));
                WriteVarBytes(w, p.Plp, bytes);
                break;
            }
            case SqlType.VarBinary:
            {
                var bytes = v switch
                {
                    null => null,
                    byte[] b => b,
                    Guid g => g.ToByteArray(),
                    string s => Encoding.UTF8.GetBytes(s),
                    _ => Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture)),
                };
                WriteVarBytes(w, p.Plp, bytes);
                break;
            }
        }
    }

    private static void WriteVarBytes(TdsWriter w, bool plp, byte[] bytes)
    {
        if (!plp)
        {
            if (bytes == null) { w.UShort(0xFFFF); return; }
            w.UShort((ushort)bytes.Length); w.Bytes(bytes); return;
        }
        if (bytes == null) { w.ULong(ulong.MaxValue); return; }
        w.ULong((ulong)bytes.Length);
        var pos = 0;
        while (pos < bytes.Length)
        {
            var n = Math.Min(bytes.Length - pos, 1 << 20);
            w.Int(n); w.Bytes(bytes.AsSpan(pos, n)); pos += n;
        }
        w.Int(0);
    }

    private static void WriteUInt24(TdsWriter w, int v)
    {
        w.Byte((byte)v); w.Byte((byte)(v >> 8)); w.Byte((byte)(v >> 16));
    }

    private static void WriteDecimal(TdsWriter w, ColumnPlan p, decimal d)
    {
        d = Math.Round(d, p.Scale, MidpointRounding.AwayFromZero);
        var bits = decimal.GetBits(d);
        var scale = (bits[3] >> 16) & 0xFF;
        var mag = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
        for (var i = scale; i < p.Scale; i++) mag *= 10;
        for (var i = scale; i > p.Scale; i--) mag /= 10;
        var len = p.DecimalBytes - 1;
        var bytes = new byte[len];
        if (!mag.TryWriteBytes(bytes, out _, isUnsigned: true)) throw new SqlErrorException("Aritmetik taşma: değer sütunun duyarlığına sığmıyor.", 8115);
        w.Byte(p.DecimalBytes);
        w.Byte(d < 0 ? (byte)0 : (byte)1);
        w.Bytes(bytes);
    }

    private static object NumberOf(object v) => v switch
    {
        bool b => b ? 1 : 0,
        string s => decimal.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture),
        _ => v,
    };

    private static bool AsBool(object v) => v switch
    {
        bool b => b,
        string s => s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase),
        _ => Convert.ToDecimal(v, CultureInfo.InvariantCulture) != 0,
    };

    private static DateTime AsDateTime(object v) => v switch
    {
        DateTime d => d,
        DateTimeOffset o => o.DateTime,
        string s => DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces),
        double dbl => SqlEpoch.AddDays(dbl),
        _ => Convert.ToDateTime(v, CultureInfo.InvariantCulture),
    };

    private static Guid AsGuid(object v) => v switch
    {
        Guid g => g,
        byte[] b when b.Length == 16 => new Guid(b),
        string s => Guid.Parse(s),
        _ => Guid.Parse(Convert.ToString(v, CultureInfo.InvariantCulture)),
    };

    public static string AsString(object v) => v switch
    {
        null => null,
        string s => s,
        DateTime d => d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture),
        bool b => b ? "1" : "0",
        byte[] bytes => Convert.ToHexString(bytes),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => v.ToString(),
    };
}
