// Stand-in for the game's login and world servers, from the command line:
//   dotnet run --project stubs/Server -- [--login-port=7778] [--world-port=7777] [--host=127.0.0.1]
// One line per event on standard output. Typed on standard input: "drop" closes every world link (the
// client reconnects by itself), "quit" stops.
namespace RO2.ServerStandIn;

public static class Program
{
    public static int Main(string[] args)
    {
        int loginPort = 7778, worldPort = 7777;
        string host = "127.0.0.1";
        foreach (var a in args)
        {
            if (a.StartsWith("--login-port=")) loginPort = int.Parse(a["--login-port=".Length..]);
            else if (a.StartsWith("--world-port=")) worldPort = int.Parse(a["--world-port=".Length..]);
            else if (a.StartsWith("--host=")) host = a["--host=".Length..];
            else { Console.Error.WriteLine($"unknown argument {a}\nusage: [--login-port=7778] [--world-port=7777] [--host=127.0.0.1]"); return 2; }
        }

        using var server = new StandIn(loginPort, worldPort, host);
        server.Log += line => Console.WriteLine($"{DateTime.Now:HH:mm:ss} {line}");
        server.Start();
        Console.WriteLine("type \"drop\" to close every world link, \"quit\" to stop");

        var done = new ManualResetEventSlim();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                switch (line.Trim())
                {
                    case "drop": server.DropWorldLinks(); break;
                    case "quit": done.Set(); return;
                    case "": break;
                    default: Console.WriteLine("commands: drop, quit"); break;
                }
            }
            // no more input (started in the background): keep serving until stopped
        }) { IsBackground = true }.Start();
        done.Wait();
        return 0;
    }
}
