// Stand-in for SQL Server (not a real server): command-line host of the TDS front end over the SQLite engine.
// Usage: dotnet run --project stubs/SqlServer -- --port 14333 --data ./.data/sql   See README, "Stand-ins".
using SqlServerStandIn;

var port = 14333;
var data = Path.Combine(".data", "sql");
for (var i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--port" when i + 1 < args.Length:
            port = int.Parse(args[++i]);
            break;
        case "--data" when i + 1 < args.Length:
            data = args[++i];
            break;
        default:
            Console.Error.WriteLine($"Bilinmeyen argüman: {args[i]}  (kullanım: --port PORT --data KLASÖR)");
            return 2;
    }
}

var dataFolder = Path.GetFullPath(data);
Directory.CreateDirectory(dataFolder);
var engine = new SqliteEngine(dataFolder);
using var server = new Server(engine, port);
server.Start();
Console.WriteLine($"listening on 127.0.0.1:{server.Port}");

using var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
AppDomain.CurrentDomain.ProcessExit += (_, _) => stop.Set();
stop.Wait();
((object)engine as IDisposable)?.Dispose();
return 0;
