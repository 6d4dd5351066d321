/*
 * Declares a server link: send intents out, receive events in.
 */
using System;

namespace RO2.Net;

public interface IServerConnection
{
    /// <summary>Server-to-client events.</summary>
    event Action<ServerEvent> EventReceived;

    void Send(Intent intent);
}
