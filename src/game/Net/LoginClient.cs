using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Godot;
using RO2.Net.Pb;

namespace RO2.Net
{
    /// <summary>
    /// The login connection: authenticates, then the player picks a character and
    /// leaves carrying a world ticket. Socket on a background task, delimited
    /// protobuf frames, the main thread drains the inbox.
    /// </summary>
    public partial class LoginClient : Node
    {
        private readonly ConcurrentQueue<LoginServerMsg> _inbox = new();
        /// <summary>
        /// Bounded to 16. Add blocks while the queue is full, and TryAdd in Send returns false
        /// without waiting.
        /// </summary>
        private readonly BlockingCollection<LoginClientMsg> _outbox = new(16);
        private readonly CancellationTokenSource _stop = new();
        private System.Net.Sockets.TcpClient _tcp;

        /// <summary>last failure, worded for a person. "" when none.</summary>
        public string Error { get; private set; } = "";

        public event Action<LoginServerMsg> Received;

        /// <summary>
        /// Arm an authentication, then run. The login message is queued here,
        /// synchronously, with the values the caller handed over, before the
        /// connection is opened.
        /// </summary>
        public void Connect(string addr, string account, string password, bool register,
                            byte[] relog = null)
        {
            var (host, port) = Tls.Split(addr, 7778);
            var login = new Login { Version = 2, Account = account, Password = password, Register = register };
            if (relog is { Length: > 0 }) login.Relog = ByteString.CopyFrom(relog);
            // Queued before the socket exists, so the login is the first frame the write loop
            // sends once the stream is up.
            _outbox.Add(new LoginClientMsg { Login = login });

            Task.Run(async () =>
            {
                try
                {
                    _tcp = new System.Net.Sockets.TcpClient { NoDelay = true };
                    // the login port is TLS too
                    var stream = await Tls.Connect(_tcp, host, port, _stop.Token);
                    // Writing runs on its own task so that sending never waits behind the blocking
                    // reads below.
                    _ = Task.Run(() => WriteLoop(stream));

                    while (!_stop.IsCancellationRequested)
                        _inbox.Enqueue(LoginServerMsg.Parser.ParseDelimitedFrom(stream));
                }
                catch (Exception ex) when (!_stop.IsCancellationRequested)
                {
                    GD.PrintErr($"login {host}:{port}: {ex.Message}");
                    Error = Loc.T(ex is System.Net.Sockets.SocketException or IOException or
                                      System.Security.Authentication.AuthenticationException
                                      ? Loc.N("Cannot reach the login server.")
                                      : Loc.N("Disconnected from the login server."));
                    // Null is the end marker, so Received handlers must accept a null message.
                    _inbox.Enqueue(null);   // tell the waiter it is over
                }
                catch (Exception) { }
            });
        }

        /// <summary>
        /// Ticket a character over a connection of its own, without touching the
        /// queues; after it the connection is spent. Exceptions carry the reason to
        /// show.
        /// </summary>
        public static async Task<WorldTicket> Reenter(string addr, byte[] relog, string name,
                                                      int timeoutMs,
                                                      System.Threading.CancellationToken ct)
        {
            var (host, port) = Tls.Split(addr, 7778);
            using var tcp = new System.Net.Sockets.TcpClient { NoDelay = true };
            var stream = await Tls.Connect(tcp, host, port, ct);
            // Set after the connect, so it bounds each blocking read of a reply and not the
            // handshake.
            tcp.ReceiveTimeout = timeoutMs;

            new LoginClientMsg { Login = new Login { Version = 2, Relog = ByteString.CopyFrom(relog) } }
                .WriteDelimitedTo(stream);
            var chars = LoginServerMsg.Parser.ParseDelimitedFrom(stream);
            if (chars.Characters == null)
                throw new IOException(chars.Failed?.Reason ?? chars.MsgCase.ToString());

            // First throws InvalidOperationException when no character has this name.
            var pick = System.Linq.Enumerable.First(chars.Characters.Characters,
                                                    x => x.Name == name);
            new LoginClientMsg { EnterWorld = new EnterWorld { Id = pick.Id } }.WriteDelimitedTo(stream);

            var ans = LoginServerMsg.Parser.ParseDelimitedFrom(stream);
            return ans.Ticket ?? throw new IOException(ans.Error?.Reason ?? ans.MsgCase.ToString());
        }

        private void WriteLoop(System.IO.Stream stream)
        {
            try
            {
                // Ends when _stop is cancelled (by throwing) or after CompleteAdding.
                foreach (var m in _outbox.GetConsumingEnumerable(_stop.Token))
                    m.WriteDelimitedTo(stream);
            }
            catch (Exception) { }
        }

        public void Send(LoginClientMsg m) => _outbox.TryAdd(m);

        public override void _Process(double delta)
        {
            while (_inbox.TryDequeue(out var msg)) Received?.Invoke(msg);
        }

        public override void _ExitTree()
        {
            // Cancel comes before Close so the read loop sees a stop and does not post an error or
            // the null marker.
            _stop.Cancel();
            _outbox.CompleteAdding();
            _tcp?.Close();
        }
    }
}
