// Stand-in for SQL Server (not a real server): one client connection of the TDS protocol front end.
// Speaks the part of TDS 7.4 that Microsoft.Data.SqlClient uses with Encrypt=False and hands the
// statements to an ISqlSession (Engine/). Written from the [MS-TDS] documentation. See README, "Stand-ins".
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn.Tds;

internal sealed class TdsConnection : IDisposable
{
    private const string ServerName = "SqlServerStandIn";
    private const int DefaultPacketSize = 4096;
    private const byte CurCmdSelect = 0xC1;
    private const byte CurCmdDml = 0xC3;
    private const uint TdsVersion74 = 0x74000004;

    private static int _nextSpid = 51;
    private static long _nextTransactionId = 0x1000;

    private readonly TcpClient _client;
    private readonly NetworkStream _stream;
    private readonly ISqlEngine _engine;
    private readonly ushort _spid;
    private readonly byte[] _header = new byte[8];
    private readonly Dictionary<int, string> _prepared = new();
    private readonly Dictionary<string, bool> _savepoints = new(StringComparer.OrdinalIgnoreCase);
    private int _nextHandle = 1;
    private int _packetSize = DefaultPacketSize;
    private ISqlSession _session;
    private string _loginDatabase;
    private string _currentDatabase;
    private long _transactionId;
    private bool _loggedIn;
    private volatile bool _closed;

    public TdsConnection(TcpClient client, ISqlEngine engine)
    {
        _client = client;
        _client.NoDelay = true;
        _stream = client.GetStream();
        _engine = engine;
        _spid = (ushort)Interlocked.Increment(ref _nextSpid);
    }

    /// <summary>Serves requests until the client disconnects or the connection is disposed.</summary>
    public void Run()
    {
        try
        {
            while (!_closed)
            {
                var msg = ReadMessage();
                if (msg == null) break;
                var (type, status, payload) = msg.Value;
                if (!Handle(type, status, payload)) break;
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
        catch (Exception e)
        {
            Console.Error.WriteLine($"[tds {_spid}] bağlantı hatası: {e}");
        }
        finally
        {
            Dispose();
        }
    }

    public void Dispose()
    {
        if (_closed && _session == null) return;
        _closed = true;
        try { _client.Close(); } catch { }
        var s = Interlocked.Exchange(ref _session, null);
        if (s != null)
        {
            try { if (s.InTransaction) s.Rollback(); } catch { }
            try { s.Dispose(); } catch { }
        }
    }

    // ---------------------------------------------------------------- packets

    private bool ReadExactly(byte[] buf, int offset, int count)
    {
        while (count > 0)
        {
            var n = _stream.Read(buf, offset, count);
            if (n <= 0) return false;
            offset += n; count -= n;
        }
        return true;
    }

    /// <summary>Reads packets until end-of-message; returns the message type, the first packet's status and the joined payload.</summary>
    private (byte Type, byte Status, byte[] Payload)? ReadMessage()
    {
        while (true)
        {
            using var body = new MemoryStream();
            byte type = 0, firstStatus = 0;
            var first = true;
            while (true)
            {
                if (!ReadExactly(_header, 0, 8)) return null;
                var pType = _header[0];
                var pStatus = _header[1];
                var length = BinaryPrimitives.ReadUInt16BigEndian(_header.AsSpan(2));
                if (length < 8) throw new InvalidDataException("Geçersiz TDS paket uzunluğu.");
                var data = new byte[length - 8];
                if (!ReadExactly(data, 0, data.Length)) return null;
                if (first) { type = pType; firstStatus = pStatus; first = false; }
                else if (pType == PacketType.Attention && type != PacketType.Attention)
                {
                    // the client gave up on the message it was sending
                    type = PacketType.Attention; firstStatus = pStatus; body.SetLength(0);
                }
                body.Write(data);
                if ((pStatus & PacketStatus.EndOfMessage) != 0)
                {
                    if ((pStatus & PacketStatus.Ignore) != 0) break; // message cancelled by the client: drop it
                    return (type, firstStatus, body.ToArray());
                }
            }
        }
    }

    private void Send(TdsWriter w, byte type = PacketType.TabularResult)
    {
        var data = w.Span;
        var max = Math.Max(512, _packetSize) - 8;
        var packet = new byte[max + 8];
        var pos = 0;
        byte id = 1;
        do
        {
            var n = Math.Min(max, data.Length - pos);
            var last = pos + n >= data.Length;
            packet[0] = type;
            packet[1] = last ? PacketStatus.EndOfMessage : (byte)0;
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)(n + 8));
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(4), _spid);
            packet[6] = id++;
            packet[7] = 0;
            data.Slice(pos, n).CopyTo(packet.AsSpan(8));
            _stream.Write(packet, 0, n + 8);
            pos += n;
        } while (pos < data.Length);
        _stream.Flush();
    }

    // ---------------------------------------------------------------- dispatch

    private bool Handle(byte type, byte status, byte[] payload)
    {
        switch (type)
        {
            case PacketType.PreLogin:
                HandlePreLogin(payload);
                return true;
            case PacketType.Login7:
                return HandleLogin(payload);
            // Nothing can be cancelled here, because each message is answered in full before the
            // next one is read, so the request the client gave up on has already run; SQL Server
            // instead stops the running batch and then sends this acknowledgement.
            case PacketType.Attention:
            {
                var w = new TdsWriter();
                WriteDone(w, Token.Done, DoneStatus.Attention, 0, 0);
                Send(w);
                return true;
            }
            case PacketType.SqlBatch:
            case PacketType.Rpc:
            case PacketType.TransactionManager:
            {
                var w = new TdsWriter();
                if (!_loggedIn || _session == null)
                {
                    WriteError(w, new SqlErrorException("Oturum açılmadan istek gönderildi.", 18456, 14));
                    WriteDone(w, Token.Done, DoneStatus.Error, 0, 0);
                    Send(w);
                    return false;
                }
                try
                {
                    if ((status & (PacketStatus.ResetConnection | PacketStatus.ResetConnectionSkipTran)) != 0)
                        ResetSession(w, (status & PacketStatus.ResetConnectionSkipTran) != 0);
                    var start = w.Length;
                    try
                    {
                        if (type == PacketType.SqlBatch) HandleBatch(w, payload);
                        else if (type == PacketType.Rpc) HandleRpc(w, payload);
                        else HandleTransactionManager(w, payload);
                    }
                    catch (Exception e) when (e is not IOException and not SocketException)
                    {
                        // a failure before or while writing the answer: answer with the error alone
                        w.Truncate(start);
                        WriteError(w, e as SqlErrorException ?? new SqlErrorException(e.Message, 50000, 16));
                        WriteTransactionChange(w, rolledBack: true);
                        WriteDone(w, Token.Done, DoneStatus.Error, 0, 0);
                    }
                }
                catch (Exception e) when (e is not IOException and not SocketException)
                {
                    w.Clear();
                    WriteError(w, e as SqlErrorException ?? new SqlErrorException(e.Message, 50000, 16));
                    WriteDone(w, Token.Done, DoneStatus.Error, 0, 0);
                }
                Send(w);
                return true;
            }
            default:
            {
                var w = new TdsWriter();
                WriteError(w, new SqlErrorException($"Desteklenmeyen TDS paket tipi 0x{type:X2}.", 4002, 16));
                WriteDone(w, Token.Done, DoneStatus.Error, 0, 0);
                Send(w);
                // Bulk load and SSPI messages also close the connection after the error, whereas
                // SQL Server accepts bulk copy and integrated (SSPI) sign-in.
                return type != PacketType.BulkLoad && type != PacketType.Sspi;
            }
        }
    }

    // ---------------------------------------------------------------- pre-login and login

    private void HandlePreLogin(byte[] payload)
    {
        // options the client sent are read only to stay in step; the answer is fixed: no encryption, no MARS
        var w = new TdsWriter();
        // SQL Server can agree to TLS encryption and MARS, but here the reply always says
        // encryption is not supported, so a client that requires encryption cannot connect, and
        // the version it reports is always the same.
        var options = new (byte Token, byte[] Data)[]
        {
            (0x00, new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }), // VERSION 16.0.1000.0
            (0x01, new byte[] { 0x02 }),                     // ENCRYPTION: ENCRYPT_NOT_SUP
            (0x02, new byte[] { 0x00 }),                     // INSTOPT: default instance
            (0x03, Array.Empty<byte>()),                     // THREADID
            (0x04, new byte[] { 0x00 }),                     // MARS off
        };
        var offset = options.Length * 5 + 1;
        foreach (var (token, data) in options)
        {
            w.Byte(token);
            w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
            w.Byte((byte)(data.Length >> 8)); w.Byte((byte)data.Length);
            offset += data.Length;
        }
        w.Byte(0xFF);
        foreach (var (_, data) in options) w.Bytes(data);
        Send(w);
    }

    /// <summary>
    /// Every login is accepted, because the user name and password in the LOGIN7 record are never
    /// read; SQL Server checks them and refuses a bad login with error 18456.
    /// </summary>
    private bool HandleLogin(byte[] payload)
    {
        var r = new TdsReader(payload);
        r.Position = 8;
        var requestedPacketSize = r.Int();
        r.Position = 27;
        var optionFlags3 = r.Byte();

        string Field(int at)
        {
            r.Position = at;
            var ib = r.UShort();
            var cch = r.UShort();
            if (cch == 0 || ib + cch * 2 > payload.Length) return "";
            r.Position = ib;
            return r.Unicode(cch);
        }

        var database = Field(68);
        var language = Field(64);
        var features = new List<byte>();
        if ((optionFlags3 & 0x10) != 0)
        {
            r.Position = 56;
            var ibExt = r.UShort();
            var cbExt = r.UShort();
            if (cbExt >= 4 && ibExt + 4 <= payload.Length)
            {
                r.Position = ibExt;
                var featureOffset = r.Int();
                if (featureOffset > 0 && featureOffset < payload.Length)
                {
                    r.Position = featureOffset;
                    while (!r.AtEnd)
                    {
                        var id = r.Byte();
                        if (id == 0xFF) break;
                        var len = r.Int();
                        features.Add(id);
                        r.Skip(len);
                    }
                }
            }
        }

        if (string.IsNullOrWhiteSpace(database)) database = "master";
        var negotiated = requestedPacketSize is >= 512 and <= 32767 ? requestedPacketSize : DefaultPacketSize;

        var w = new TdsWriter();
        try
        {
            _session = _engine.Open(database);
        }
        catch (Exception e)
        {
            var err = e as SqlErrorException
                ?? new SqlErrorException($"Cannot open database \"{database}\" requested by the login. The login failed. {e.Message}", 4060, 11);
            WriteError(w, new SqlErrorException(err.Message, err.Number == 50000 ? 4060 : err.Number, Math.Max(err.Severity, (byte)11), err.State));
            WriteDone(w, Token.Done, DoneStatus.Error, 0, 0);
            Send(w);
            return false;
        }
        _loginDatabase = _session.Database ?? database;
        _currentDatabase = _loginDatabase;

        WriteEnvChange(w, EnvChangeType.Database, _currentDatabase, "master");
        WriteInfo(w, 5701, $"Changed database context to '{_currentDatabase}'.");
        WriteEnvChangeBytes(w, EnvChangeType.SqlCollation, TdsTypes.DefaultCollation, Array.Empty<byte>());
        WriteEnvChange(w, EnvChangeType.Language, string.IsNullOrEmpty(language) ? "us_english" : language, "");
        WriteInfo(w, 5703, "Changed language setting to us_english.");

        // LOGINACK
        w.Byte(Token.LoginAck);
        var pos = w.BeginLength16();
        w.Byte(1); // SQL_TSQL
        var version = new byte[4];
        BinaryPrimitives.WriteUInt32BigEndian(version, TdsVersion74); // sent high byte first
        w.Bytes(version);
        // The product name and version sent here stay the same whatever engine is behind it, while
        // SQL Server reports its own build.
        w.BVarChar("Microsoft SQL Server");
        w.Byte(16); w.Byte(0); w.Byte(0x03); w.Byte(0xE8);
        w.EndLength16(pos);

        if (features.Count > 0)
        {
            // no optional feature is acknowledged: the client falls back to the plain behaviour
            w.Byte(Token.FeatureExtAck);
            w.Byte(0xFF);
        }

        WriteEnvChange(w, EnvChangeType.PacketSize, negotiated.ToString(), DefaultPacketSize.ToString());
        WriteDone(w, Token.Done, DoneStatus.Final, 0, 0);
        Send(w); // still in login-sized packets
        _packetSize = negotiated;
        _loggedIn = true;
        return true;
    }

    private void ResetSession(TdsWriter w, bool keepTransaction)
    {
        if (!keepTransaction || !_session.InTransaction)
        {
            try { if (_session.InTransaction) _session.Rollback(); } catch { }
            _transactionId = 0;
            _savepoints.Clear();
            var old = _session;
            _session = null;
            try { old.Dispose(); } catch { }
            _session = _engine.Open(_loginDatabase);
            _prepared.Clear();
        }
        w.Byte(Token.EnvChange);
        var pos = w.BeginLength16();
        w.Byte(EnvChangeType.ResetConnectionAck);
        w.Byte(0); w.Byte(0);
        w.EndLength16(pos);
        SyncDatabase(w);
    }

    // ---------------------------------------------------------------- requests

    /// <summary>Skips ALL_HEADERS, reading the transaction descriptor the client sent.</summary>
    private long ReadAllHeaders(TdsReader r)
    {
        long descriptor = 0;
        if (r.Remaining < 4) return 0;
        var start = r.Position;
        var total = r.Int();
        if (total < 4 || start + total > r.End) { r.Position = start; return 0; }
        while (r.Position < start + total)
        {
            var hStart = r.Position;
            var hLen = r.Int();
            var hType = r.UShort();
            if (hType == 2 && hLen >= 18) descriptor = r.Long();
            if (hLen < 6) break;
            r.Position = hStart + hLen;
        }
        r.Position = start + total;
        return descriptor;
    }

    private void CheckDescriptor(long descriptor)
    {
        // one session per connection: a request carrying this connection's descriptor runs inside its transaction;
        // the descriptor is kept so that a later transaction-manager request can be matched to it
        if (descriptor != 0 && _transactionId == 0 && _session.InTransaction) _transactionId = descriptor;
    }

    private void HandleBatch(TdsWriter w, byte[] payload)
    {
        var r = new TdsReader(payload);
        var descriptor = ReadAllHeaders(r);
        var sql = Encoding.Unicode.GetString(payload, r.Position, payload.Length - r.Position);
        CheckDescriptor(descriptor);
        var ok = Execute(w, sql, Array.Empty<Parameter>(), Token.Done);
        SyncDatabase(w);
        WriteDone(w, Token.Done, ok ? DoneStatus.Final : DoneStatus.Error, 0, 0);
    }

    /// <summary>Runs one batch and writes its results (each ended by a DONE-type token with MORE set), an error, and transaction changes.</summary>
    private bool Execute(TdsWriter w, string sql, IReadOnlyList<Parameter> parameters, byte doneToken)
    {
        var before = _session.InTransaction;
        List<StatementResult> results;
        SqlErrorException error = null;
        try
        {
            results = _session.Execute(sql, parameters) ?? new List<StatementResult>();
        }
        catch (SqlErrorException e)
        {
            error = e;
            results = e.Partial;
        }
        catch (Exception e) when (e is not IOException and not SocketException)
        {
            error = new SqlErrorException(e.Message, 50000, 16);
            results = new List<StatementResult>();
        }

        foreach (var res in results) WriteResult(w, res, doneToken);
        if (error != null)
        {
            WriteError(w, error);
            if (error.Severity >= 11) WriteDone(w, doneToken, (ushort)(DoneStatus.Error | DoneStatus.More), 0, 0);
        }

        var after = _session.InTransaction;
        if (!before && after) WriteBeginTransaction(w);
        else if (before && !after)
            WriteTransactionChange(w, rolledBack: error != null || Regex.IsMatch(sql, @"\bROLLBACK\b", RegexOptions.IgnoreCase));
        return error == null || error.Severity < 11;
    }

    private void WriteResult(TdsWriter w, StatementResult res, byte doneToken)
    {
        if (res?.ResultSet != null && res.ResultSet.Columns.Count > 0)
        {
            var rs = res.ResultSet;
            var plans = TdsTypes.Plan(rs);
            w.Byte(Token.ColMetadata);
            w.UShort((ushort)plans.Length);
            foreach (var p in plans)
            {
                w.UInt(0);          // user type
                w.UShort(0x0001);   // nullable
                TdsTypes.WriteTypeInfo(w, p);
                w.BVarChar(p.Column.Name ?? "");
            }
            foreach (var row in rs.Rows)
            {
                w.Byte(Token.Row);
                for (var i = 0; i < plans.Length; i++)
                    TdsTypes.WriteValue(w, plans[i], row != null && i < row.Length ? row[i] : null);
            }
            WriteDone(w, doneToken, (ushort)(DoneStatus.More | DoneStatus.Count), CurCmdSelect, rs.Rows.Count);
        }
        else if (res?.RowCount != null)
        {
            WriteDone(w, doneToken, (ushort)(DoneStatus.More | DoneStatus.Count), CurCmdDml, res.RowCount.Value);
        }
        else
        {
            WriteDone(w, doneToken, DoneStatus.More, 0, 0);
        }
    }

    private sealed class RpcParam
    {
        public string Name;
        public byte Status;
        public TypeInfo Info;
        public SqlType Type;
        public object Value;
    }

    private sealed class RpcCall
    {
        public string Name;
        public int ProcId;
        public List<RpcParam> Params = new();
    }

    private void HandleRpc(TdsWriter w, byte[] payload)
    {
        var r = new TdsReader(payload);
        var descriptor = ReadAllHeaders(r);
        var calls = new List<RpcCall>();
        while (!r.AtEnd)
        {
            var call = new RpcCall();
            var nameLen = r.UShort();
            if (nameLen == 0xFFFF) call.ProcId = r.UShort();
            else call.Name = r.Unicode(nameLen);
            r.UShort(); // option flags
            while (!r.AtEnd)
            {
                var b = r.PeekByte();
                if (b == 0xFF || b == 0xFE) { r.Byte(); break; }
                var p = new RpcParam { Name = r.BVarChar(), Status = r.Byte() };
                // Parameters sent encrypted (Always Encrypted) are always refused, while SQL
                // Server accepts them when column encryption is configured.
                if ((p.Status & 0x08) != 0) throw new SqlErrorException("Şifreli parametreler desteklenmiyor.", 33514);
                p.Info = TdsTypes.ReadTypeInfo(r);
                (p.Type, p.Value) = TdsTypes.ReadValue(r, p.Info);
                call.Params.Add(p);
            }
            calls.Add(call);
        }
        CheckDescriptor(descriptor);

        for (var i = 0; i < calls.Count; i++)
        {
            var more = i < calls.Count - 1 ? DoneStatus.More : DoneStatus.Final;
            var ok = ExecuteRpc(w, calls[i]);
            SyncDatabase(w);
            WriteDone(w, Token.DoneProc, (ushort)(more | (ok ? 0 : DoneStatus.Error)), 0, 0);
        }
    }

    private static string ProcName(RpcCall call) => call.Name != null
        ? call.Name.Trim().Trim('[', ']').Split('.').Last().Trim('[', ']')
        : call.ProcId switch
        {
            10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare",
            _ => "#" + call.ProcId,
        };

    private static List<Parameter> ToParameters(IEnumerable<RpcParam> ps)
    {
        var list = new List<Parameter>();
        var i = 0;
        foreach (var p in ps)
        {
            var name = string.IsNullOrEmpty(p.Name) ? "@p" + i : p.Name.StartsWith('@') ? p.Name : "@" + p.Name;
            list.Add(new Parameter(name, p.Type, p.Value));
            i++;
        }
        return list;
    }

    private static string StringArg(RpcCall call, int index, string what)
    {
        if (call.Params.Count <= index || call.Params[index].Value is not string s)
            throw new SqlErrorException($"Procedure expects parameter '{what}'.", 201);
        return s;
    }

    private static int IntArg(RpcCall call, int index)
    {
        if (call.Params.Count <= index || call.Params[index].Value == null)
            throw new SqlErrorException("Geçersiz hazırlanmış ifade tanıtıcısı.", 8179);
        return Convert.ToInt32(call.Params[index].Value);
    }

    /// <summary>Runs one RPC; returns false when it ended with an error.</summary>
    private bool ExecuteRpc(TdsWriter w, RpcCall call)
    {
        var name = ProcName(call).ToLowerInvariant();
        var outputs = new Dictionary<int, object>();
        bool ok;
        switch (name)
        {
            case "sp_executesql":
            {
                var sql = StringArg(call, 0, "@statement");
                var tranCount = Regex.Match(sql, @"^\s*set\s+(@\w+)\s*=\s*@@trancount\s*;?\s*$", RegexOptions.IgnoreCase);
                if (tranCount.Success)
                {
                    // SqlClient's own probe of the server's transaction level (SqlTransaction.Save / Rollback(name))
                    var level = _session.InTransaction ? 1 : 0;
                    for (var i = 2; i < call.Params.Count; i++)
                        if (string.Equals(call.Params[i].Name, tranCount.Groups[1].Value, StringComparison.OrdinalIgnoreCase)) outputs[i] = level;
                    WriteDone(w, Token.DoneInProc, DoneStatus.More, 0, 0);
                    ok = true;
                    break;
                }
                // The parameter-definition string at index 1 is never read, and each value keeps
                // the type it was sent with; SQL Server declares the parameters from that string
                // instead. The same holds for sp_prepexec, sp_prepare and sp_execute.
                ok = Execute(w, sql, ToParameters(call.Params.Skip(2)), Token.DoneInProc);
                break;
            }
            case "sp_prepexec":
            {
                var sql = StringArg(call, 2, "@stmt");
                var handle = _nextHandle++;
                _prepared[handle] = sql;
                outputs[0] = handle;
                ok = Execute(w, sql, ToParameters(call.Params.Skip(3)), Token.DoneInProc);
                break;
            }
            case "sp_prepare":
            {
                var sql = StringArg(call, 2, "@stmt");
                var handle = _nextHandle++;
                _prepared[handle] = sql;
                outputs[0] = handle;
                ok = true;
                break;
            }
            case "sp_execute":
            {
                var handle = IntArg(call, 0);
                if (!_prepared.TryGetValue(handle, out var sql))
                    throw new SqlErrorException($"Could not find prepared statement with handle {handle}.", 8179);
                ok = Execute(w, sql, ToParameters(call.Params.Skip(1)), Token.DoneInProc);
                break;
            }
            case "sp_unprepare":
                _prepared.Remove(IntArg(call, 0));
                ok = true;
                break;
            case "sp_reset_connection":
                ResetSession(w, false);
                ok = true;
                break;
            default:
            {
                if (name.StartsWith('#')) throw new SqlErrorException($"Desteklenmeyen sistem prosedürü (id {call.ProcId}).", 2812);
                var ps = ToParameters(call.Params);
                var sql = new StringBuilder("EXEC ").Append(call.Name);
                for (var i = 0; i < ps.Count; i++)
                {
                    sql.Append(i == 0 ? " " : ", ");
                    if (!string.IsNullOrEmpty(call.Params[i].Name)) sql.Append(ps[i].Name).Append(" = ");
                    sql.Append(ps[i].Name);
                    if ((call.Params[i].Status & 0x01) != 0) sql.Append(" OUTPUT");
                }
                ok = Execute(w, sql.ToString(), ps, Token.DoneInProc);
                break;
            }
        }
        // A successful call always reports return status 0, whereas SQL Server sends the value the
        // procedure gave with RETURN.
        if (ok)
        {
            w.Byte(Token.ReturnStatus);
            w.Int(0);
        }
        // output parameters: the value set above, else the value sent (the engine has no output variables)
        var first = name switch { "sp_executesql" => 2, "sp_prepexec" => 3, "sp_execute" => 1, _ => 0 };
        for (var i = 0; i < call.Params.Count; i++)
        {
            var p = call.Params[i];
            if (outputs.TryGetValue(i, out var value)) WriteReturnValue(w, i, p, value is int ? SqlType.Int : p.Type, value);
            else if ((p.Status & 0x01) != 0 && i >= first) WriteReturnValue(w, i, p, p.Type, p.Value);
        }
        return ok;
    }

    private static void WriteReturnValue(TdsWriter w, int ordinal, RpcParam p, SqlType type, object value)
    {
        w.Byte(Token.ReturnValue);
        w.UShort((ushort)ordinal);
        w.BVarChar(p.Name ?? "");
        w.Byte(0x01);   // output parameter
        w.UInt(0);      // user type
        w.UShort(0x0001);
        var rs = new ResultSet();
        var precision = p.Info?.Precision > 0 ? p.Info.Precision : 38;
        var scale = p.Info?.Precision > 0 ? p.Info.Scale : 10;
        rs.Columns.Add(new ColumnInfo(p.Name ?? "", type, precision, scale, -1));
        rs.Rows.Add(new[] { value });
        var plan = TdsTypes.Plan(rs)[0];
        TdsTypes.WriteTypeInfo(w, plan);
        TdsTypes.WriteValue(w, plan, value);
    }

    private void HandleTransactionManager(TdsWriter w, byte[] payload)
    {
        var r = new TdsReader(payload);
        ReadAllHeaders(r);
        var request = r.UShort();
        switch (request)
        {
            case TmRequest.Begin:
            {
                // The isolation level and the transaction name are read and then dropped, so the
                // transaction runs at the engine's own level; SQL Server switches to the level the
                // client asked for.
                if (!r.AtEnd) r.Byte(); // isolation level
                if (!r.AtEnd) TmName(r);
                _session.BeginTransaction();
                _savepoints.Clear();
                WriteBeginTransaction(w);
                break;
            }
            case TmRequest.Commit:
            case TmRequest.Rollback:
            {
                var name = r.AtEnd ? "" : TmName(r);
                var flags = r.AtEnd ? (byte)0 : r.Byte();
                if (request == TmRequest.Rollback && name.Length > 0 && _savepoints.TryGetValue(name, out var supported))
                {
                    if (!supported) throw new SqlErrorException($"Cannot roll back {name}. No transaction or savepoint of that name was found.", 6401);
                    ExecuteQuiet($"ROLLBACK TRANSACTION [{name.Replace("]", "]]")}]");
                    WriteTransactionChange(w, rolledBack: true); // only if the engine ended the whole transaction
                    break;
                }
                if (!_session.InTransaction)
                {
                    if (request == TmRequest.Commit)
                        throw new SqlErrorException("The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3902);
                    throw new SqlErrorException("The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3903);
                }
                if (request == TmRequest.Commit) _session.Commit(); else _session.Rollback();
                _savepoints.Clear();
                WriteTransactionChange(w, rolledBack: request == TmRequest.Rollback);
                if ((flags & 0x01) != 0)
                {
                    if (!r.AtEnd) r.Byte();
                    if (!r.AtEnd) TmName(r);
                    _session.BeginTransaction();
                    WriteBeginTransaction(w);
                }
                break;
            }
            case TmRequest.Save:
            {
                var name = r.AtEnd ? "" : TmName(r);
                if (!_session.InTransaction)
                    throw new SqlErrorException("Cannot use SAVE TRANSACTION within a distributed transaction or without a transaction.", 628);
                // When the engine cannot make the savepoint, the save still answers success, and
                // the failure only shows later as error 6401 when the client rolls back to that
                // name; SQL Server sets the savepoint itself.
                bool supported;
                try
                {
                    ExecuteQuiet($"SAVE TRANSACTION [{name.Replace("]", "]]")}]");
                    supported = true;
                }
                catch (SqlErrorException)
                {
                    supported = false;
                }
                _savepoints[name] = supported;
                break;
            }
            case TmRequest.GetDtcAddress:
            case TmRequest.Propagate:
            case TmRequest.Promote:
                // Distributed transactions are always refused here, whereas SQL Server can take
                // part in them.
                throw new SqlErrorException("Dağıtık işlemler (DTC) desteklenmiyor.", 8501);
            default:
                throw new SqlErrorException($"Bilinmeyen işlem yöneticisi isteği {request}.", 8509);
        }
        WriteDone(w, Token.Done, DoneStatus.Final, 0, 0);
    }

    /// <summary>A transaction name in a transaction-manager request: a length byte counting bytes, then UTF-16.</summary>
    private static string TmName(TdsReader r) => r.Unicode(r.Byte() / 2);

    private void ExecuteQuiet(string sql) => _session.Execute(sql, Array.Empty<Parameter>());

    // ---------------------------------------------------------------- tokens

    private void SyncDatabase(TdsWriter w)
    {
        var db = _session?.Database;
        if (string.IsNullOrEmpty(db) || string.Equals(db, _currentDatabase, StringComparison.Ordinal)) return;
        WriteEnvChange(w, EnvChangeType.Database, db, _currentDatabase ?? "");
        _currentDatabase = db;
    }

    private void WriteBeginTransaction(TdsWriter w)
    {
        _transactionId = Interlocked.Increment(ref _nextTransactionId);
        var id = new byte[8];
        BinaryPrimitives.WriteInt64LittleEndian(id, _transactionId);
        WriteEnvChangeBytes(w, EnvChangeType.BeginTransaction, id, Array.Empty<byte>());
    }

    /// <summary>Tells the client its transaction ended (commit or rollback), if it had one.</summary>
    private void WriteTransactionChange(TdsWriter w, bool rolledBack)
    {
        if (_session != null && _session.InTransaction) return;
        if (_transactionId == 0) return;
        var id = new byte[8];
        BinaryPrimitives.WriteInt64LittleEndian(id, _transactionId);
        WriteEnvChangeBytes(w, rolledBack ? EnvChangeType.RollbackTransaction : EnvChangeType.CommitTransaction, Array.Empty<byte>(), id);
        _transactionId = 0;
        _savepoints.Clear();
    }

    private static void WriteEnvChange(TdsWriter w, byte type, string newValue, string oldValue)
    {
        w.Byte(Token.EnvChange);
        var pos = w.BeginLength16();
        w.Byte(type);
        w.BVarChar(newValue);
        w.BVarChar(oldValue);
        w.EndLength16(pos);
    }

    private static void WriteEnvChangeBytes(TdsWriter w, byte type, byte[] newValue, byte[] oldValue)
    {
        w.Byte(Token.EnvChange);
        var pos = w.BeginLength16();
        w.Byte(type);
        w.Byte((byte)newValue.Length); w.Bytes(newValue);
        w.Byte((byte)oldValue.Length); w.Bytes(oldValue);
        w.EndLength16(pos);
    }

    private static void WriteDone(TdsWriter w, byte token, ushort status, ushort curCmd, long rowCount)
    {
        w.Byte(token);
        w.UShort(status);
        w.UShort(curCmd);
        w.Long(rowCount);
    }

    private static void WriteError(TdsWriter w, SqlErrorException e) =>
        WriteMessage(w, e.Severity >= 11 ? Token.Error : Token.Info, e.Number, e.State, e.Severity, e.Message);

    private static void WriteInfo(TdsWriter w, int number, string message) =>
        WriteMessage(w, Token.Info, number, 1, 0, message);

    private static void WriteMessage(TdsWriter w, byte token, int number, byte state, byte severity, string message)
    {
        message ??= "";
        if (message.Length > 4000) message = message.Substring(0, 4000);
        w.Byte(token);
        var pos = w.BeginLength16();
        w.Int(number);
        w.Byte(state);
        w.Byte(severity);
        w.UsVarChar(message);
        w.BVarChar(ServerName);
        w.BVarChar("");
        w.Int(1);
        w.EndLength16(pos);
    }
}
