// Stand-in for SQL Server (not a real server): the TCP listener of the TDS protocol front end.
// Listens on 127.0.0.1 and serves each client connection on its own thread. See README, "Stand-ins".
using System.Net;
using System.Net.Sockets;
using SqlServerStandIn.Tds;

namespace SqlServerStandIn;

public sealed class Server : IDisposable
{
    private readonly ISqlEngine _engine;
    private readonly int _requestedPort;
    private readonly object _gate = new();
    private readonly HashSet<TdsConnection> _connections = new();
    private TcpListener _listener;
    private Thread _acceptThread;
    private volatile bool _stopping;

    /// <param name="engine">The back end that runs the statements.</param>
    /// <param name="port">TCP port on 127.0.0.1; 0 picks a free port (read it from <see cref="Port"/> after <see cref="Start"/>).</param>
    public Server(ISqlEngine engine, int port)
    {
        _engine = engine ?? throw new ArgumentNullException(nameof(engine));
        _requestedPort = port;
    }

    /// <summary>The port listened on (known after <see cref="Start"/>).</summary>
    public int Port { get; private set; }

    public void Start()
    {
        lock (_gate)
        {
            if (_listener != null) throw new InvalidOperationException("Sunucu zaten başlatıldı.");
            if (_stopping) throw new ObjectDisposedException(nameof(Server));
            _listener = new TcpListener(IPAddress.Loopback, _requestedPort);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "SqlServerStandIn accept" };
            _acceptThread.Start();
        }
    }

    private void AcceptLoop()
    {
        while (!_stopping)
        {
            TcpClient client;
            try
            {
                client = _listener.AcceptTcpClient();
            }
            catch (SocketException) { if (_stopping) return; continue; }
            catch (ObjectDisposedException) { return; }
            catch (InvalidOperationException) { return; }

            var connection = new TdsConnection(client, _engine);
            lock (_gate)
            {
                if (_stopping) { connection.Dispose(); return; }
                _connections.Add(connection);
            }
            var thread = new Thread(() =>
            {
                try { connection.Run(); }
                finally { lock (_gate) _connections.Remove(connection); }
            })
            { IsBackground = true, Name = "SqlServerStandIn connection" };
            thread.Start();
        }
    }

    /// <summary>Stops listening and closes every open connection (their open transactions are rolled back).</summary>
    public void Dispose()
    {
        TdsConnection[] open;
        lock (_gate)
        {
            if (_stopping) return;
            _stopping = true;
            open = _connections.ToArray();
            _connections.Clear();
        }
        try { _listener?.Stop(); } catch { }
        foreach (var c in open) c.Dispose();
        if (_acceptThread != null && _acceptThread != Thread.CurrentThread) _acceptThread.Join(2000);
    }
}
