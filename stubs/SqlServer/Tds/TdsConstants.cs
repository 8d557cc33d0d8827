// Stand-in for SQL Server (not a real server): TDS 7.4 constants used by the protocol front end.
// Values from the [MS-TDS] documentation. See README, "Stand-ins".
namespace SqlServerStandIn.Tds;

internal static class PacketType
{
    public const byte SqlBatch = 0x01;
    public const byte Rpc = 0x03;
    public const byte TabularResult = 0x04;
    public const byte Attention = 0x06;
    public const byte BulkLoad = 0x07;
    public const byte TransactionManager = 0x0E;
    public const byte Login7 = 0x10;
    public const byte Sspi = 0x11;
    public const byte PreLogin = 0x12;
}

internal static class PacketStatus
{
    public const byte EndOfMessage = 0x01;
    public const byte Ignore = 0x02;
    public const byte ResetConnection = 0x08;
    public const byte ResetConnectionSkipTran = 0x10;
}

/// <summary>
/// Only part of the TDS token set has a constant here; tokens the protocol also defines, such as
/// TABNAME (0xA4), COLINFO (0xA5), ORDER (0xA9) and SSPI (0xED), have none.
/// </summary>
internal static class Token
{
    public const byte ReturnStatus = 0x79;
    public const byte ColMetadata = 0x81;
    public const byte Error = 0xAA;
    public const byte Info = 0xAB;
    public const byte ReturnValue = 0xAC;
    public const byte LoginAck = 0xAD;
    public const byte FeatureExtAck = 0xAE;
    public const byte Row = 0xD1;
    public const byte NbcRow = 0xD2;
    public const byte EnvChange = 0xE3;
    public const byte Done = 0xFD;
    public const byte DoneProc = 0xFE;
    public const byte DoneInProc = 0xFF;
}

internal static class DoneStatus
{
    public const ushort Final = 0x0000;
    public const ushort More = 0x0001;
    public const ushort Error = 0x0002;
    public const ushort InXact = 0x0004;
    public const ushort Count = 0x0010;
    public const ushort Attention = 0x0020;
    public const ushort ServerError = 0x0100;
}

internal static class EnvChangeType
{
    public const byte Database = 1;
    public const byte Language = 2;
    public const byte PacketSize = 4;
    public const byte SqlCollation = 7;
    public const byte BeginTransaction = 8;
    public const byte CommitTransaction = 9;
    public const byte RollbackTransaction = 10;
    public const byte ResetConnectionAck = 18;
}

/// <summary>TDS data type bytes (TYPE_INFO).</summary>
internal static class TdsType
{
    // fixed length
    public const byte Null = 0x1F;
    public const byte Int1 = 0x30;
    public const byte Bit = 0x32;
    public const byte Int2 = 0x34;
    public const byte Int4 = 0x38;
    public const byte DateTim4 = 0x3A;
    public const byte Flt4 = 0x3B;
    public const byte Money = 0x3C;
    public const byte DateTime = 0x3D;
    public const byte Flt8 = 0x3E;
    public const byte Money4 = 0x7A;
    public const byte Int8 = 0x7F;
    // one-byte length
    public const byte Guid = 0x24;
    public const byte IntN = 0x26;
    public const byte Decimal = 0x37;
    public const byte Numeric = 0x3F;
    public const byte BitN = 0x68;
    public const byte DecimalN = 0x6A;
    public const byte NumericN = 0x6C;
    public const byte FltN = 0x6D;
    public const byte MoneyN = 0x6E;
    public const byte DateTimN = 0x6F;
    public const byte DateN = 0x28;
    public const byte TimeN = 0x29;
    public const byte DateTime2N = 0x2A;
    public const byte DateTimeOffsetN = 0x2B;
    public const byte Char = 0x2F;
    public const byte VarChar = 0x27;
    public const byte Binary = 0x2D;
    public const byte VarBinary = 0x25;
    // two-byte length
    public const byte BigVarBinary = 0xA5;
    public const byte BigVarChar = 0xA7;
    public const byte BigBinary = 0xAD;
    public const byte BigChar = 0xAF;
    public const byte NVarChar = 0xE7;
    public const byte NChar = 0xEF;
    public const byte Udt = 0xF0;
    public const byte Xml = 0xF1;
    // four-byte length
    public const byte Text = 0x23;
    public const byte Image = 0x22;
    public const byte NText = 0x63;
    public const byte SsVariant = 0x62;
    public const byte Tvp = 0xF3;
}

internal static class TmRequest
{
    public const ushort GetDtcAddress = 0;
    public const ushort Propagate = 1;
    public const ushort Begin = 5;
    public const ushort Promote = 6;
    public const ushort Commit = 7;
    public const ushort Rollback = 8;
    public const ushort Save = 9;
}
