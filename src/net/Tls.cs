using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Godot;

namespace RO2.Net;

/// <summary>
/// TLS on the wire, with cert pinning in place of a CA. A server cert is accepted when it validates,
/// when the host is loopback, or when its SHA-256 is among the pins. Pins come from "pin=" lines in
/// server.txt beside the executable and from "--pin=" user arguments, comma-separated.
/// </summary>
internal static class Tls
{
    private static HashSet<string>? _pins;

    public static async Task<Stream> Connect(TcpClient tcp, string host, int port, CancellationToken ct)
    {
        await tcp.ConnectAsync(host, port, ct);
        // The callback accepts a cert that validates, any cert from a loopback host, or one whose
        // SHA-256 hex, lowercased, is among the pins.
        var ssl = new SslStream(tcp.GetStream(), false, (_, cert, _, errors) =>
            errors == SslPolicyErrors.None || IsLocal(host) ||
            (cert != null && Pins.Contains(cert.GetCertHashString(HashAlgorithmName.SHA256).ToLowerInvariant())));
        await ssl.AuthenticateAsClientAsync(new SslClientAuthenticationOptions { TargetHost = host }, ct);
        return ssl;
    }

    internal static bool IsLocal(string host) => host == "localhost" || (System.Net.IPAddress.TryParse(host, out var ip) && System.Net.IPAddress.IsLoopback(ip));

    private static HashSet<string> Pins
    {
        get
        {
            // Pins load once; later edits to server.txt are not seen.
            if (_pins != null)
                return _pins;
            _pins = new HashSet<string>();
            var path = Path.Combine(Path.GetDirectoryName(OS.GetExecutablePath()) ?? "", "server.txt");
            var lines = File.Exists(path) ? File.ReadAllLines(path) : Array.Empty<string>();
            foreach (var arg in OS.GetCmdlineUserArgs())
            {
                if (arg.StartsWith("--pin="))
                    lines = lines.Concat(arg["--pin=".Length..].Split(',').Select(p => "pin=" + p)).ToArray();
            }
            foreach (var line in lines)
            {
                var l = line.Trim();
                if (l.StartsWith("pin=", StringComparison.OrdinalIgnoreCase))
                    _pins.Add(l[4..].Trim().Replace(":", "").ToLowerInvariant());
            }
            return _pins;
        }
    }

    /// <summary>"host:port" off an address entry, the default port for a bare "host".</summary>
    public static (string Host, int Port) Split(string addr, int defaultPort)
    {
        var i = addr.LastIndexOf(':');
        // "host:8443" gives ("host", 8443); no colon, a leading colon or a non-numeric tail gives
        // the default port.
        return i > 0 && int.TryParse(addr[(i + 1)..], out var port) ? (addr[..i], port) : (addr, defaultPort);
    }
}
