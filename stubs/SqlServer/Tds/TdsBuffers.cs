// Stand-in for SQL Server (not a real server): byte readers/writers for the TDS protocol front end.
// Written from the [MS-TDS] documentation. See README, "Stand-ins".
using System.Buffers.Binary;
using System.Text;

namespace SqlServerStandIn.Tds;

/// <summary>Reads little-endian TDS values from one message's payload.</summary>
internal sealed class TdsReader
{
    private readonly byte[] _data;
    private readonly int _end;

    public TdsReader(byte[] data, int start = 0, int end = -1)
    {
        _data = data;
        Position = start;
        _end = end < 0 ? data.Length : end;
    }

    public int Position { get; set; }
    public int End => _end;
    public bool AtEnd => Position >= _end;
    public int Remaining => _end - Position;
    public byte[] Data => _data;

    private void Need(int n)
    {
        if (n < 0 || Position + n > _end) throw new InvalidDataException("TDS mesajı beklenenden kısa.");
    }

    public byte PeekByte() { Need(1); return _data[Position]; }
    public byte Byte() { Need(1); return _data[Position++]; }
    public ushort UShort() { Need(2); var v = BinaryPrimitives.ReadUInt16LittleEndian(_data.AsSpan(Position)); Position += 2; return v; }
    public short Short() => (short)UShort();
    public int Int() { Need(4); var v = BinaryPrimitives.ReadInt32LittleEndian(_data.AsSpan(Position)); Position += 4; return v; }
    public uint UInt() => (uint)Int();
    public long Long() { Need(8); var v = BinaryPrimitives.ReadInt64LittleEndian(_data.AsSpan(Position)); Position += 8; return v; }
    public ulong ULong() => (ulong)Long();
    public byte[] Bytes(int n) { Need(n); var b = _data.AsSpan(Position, n).ToArray(); Position += n; return b; }
    public void Skip(int n) { Need(n); Position += n; }
    public string Unicode(int chars) { Need(chars * 2); var s = Encoding.Unicode.GetString(_data, Position, chars * 2); Position += chars * 2; return s; }
    public string BVarChar() => Unicode(Byte());
    public string UsVarChar() => Unicode(UShort());
}

/// <summary>Builds a TDS token stream in memory.</summary>
internal sealed class TdsWriter
{
    private byte[] _buf = new byte[1024];

    public int Length { get; private set; }

    private void Ensure(int n)
    {
        if (Length + n <= _buf.Length) return;
        var size = _buf.Length * 2;
        while (size < Length + n) size *= 2;
        Array.Resize(ref _buf, size);
    }

    public void Byte(byte v) { Ensure(1); _buf[Length++] = v; }
    public void UShort(ushort v) { Ensure(2); BinaryPrimitives.WriteUInt16LittleEndian(_buf.AsSpan(Length), v); Length += 2; }
    public void Int(int v) { Ensure(4); BinaryPrimitives.WriteInt32LittleEndian(_buf.AsSpan(Length), v); Length += 4; }
    public void UInt(uint v) => Int((int)v);
    public void Long(long v) { Ensure(8); BinaryPrimitives.WriteInt64LittleEndian(_buf.AsSpan(Length), v); Length += 8; }
    public void ULong(ulong v) => Long((long)v);
    public void Bytes(ReadOnlySpan<byte> b) { Ensure(b.Length); b.CopyTo(_buf.AsSpan(Length)); Length += b.Length; }
    public void Unicode(string s) { var b = Encoding.Unicode.GetBytes(s ?? ""); Bytes(b); }

    /// <summary>B_VARCHAR: a length byte in characters, then UTF-16.</summary>
    public void BVarChar(string s)
    {
        s ??= "";
        if (s.Length > 255) s = s.Substring(0, 255);
        Byte((byte)s.Length);
        Unicode(s);
    }

    /// <summary>US_VARCHAR: a USHORT length in characters, then UTF-16.</summary>
    public void UsVarChar(string s)
    {
        s ??= "";
        if (s.Length > 65535) s = s.Substring(0, 65535);
        UShort((ushort)s.Length);
        Unicode(s);
    }

    /// <summary>Reserves a USHORT length; <see cref="EndLength16"/> fills it with the bytes written since.</summary>
    public int BeginLength16() { var pos = Length; UShort(0); return pos; }

    public void EndLength16(int pos)
    {
        var len = Length - pos - 2;
        if (len > ushort.MaxValue) throw new InvalidOperationException("TDS belirteci çok uzun.");
        BinaryPrimitives.WriteUInt16LittleEndian(_buf.AsSpan(pos), (ushort)len);
    }

    public ReadOnlySpan<byte> Span => _buf.AsSpan(0, Length);
    public byte[] ToArray() => _buf.AsSpan(0, Length).ToArray();
    public void Clear() => Length = 0;
    public void Truncate(int length) => Length = Math.Min(Length, Math.Max(0, length));
}
