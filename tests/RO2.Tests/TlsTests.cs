/*
 * Tests the address helpers in Tls: Split separates an optional numeric port from the host and
 * uses the given default otherwise, and IsLocal accepts only loopback names and addresses.
 */
using RO2.Net;
using Xunit;

namespace RO2.Tests;

public class TlsTests
{
    [Fact]
    public void SplitTakesThePortOffTheAddressOrTheDefault()
    {
        Assert.Equal(("10.1.2.3", 7000), Tls.Split("10.1.2.3:7000", 7778));
        Assert.Equal(("login.example", 7778), Tls.Split("login.example", 7778));
        Assert.Equal(("host:port", 7777), Tls.Split("host:port", 7777));   // a tail that is no number is no port
    }

    [Fact]
    public void OnlyLoopbackHostsAreLocal()
    {
        Assert.True(Tls.IsLocal("localhost"));
        Assert.True(Tls.IsLocal("127.0.0.1"));
        Assert.True(Tls.IsLocal("::1"));
        Assert.False(Tls.IsLocal("192.0.2.1"));
    }
}
