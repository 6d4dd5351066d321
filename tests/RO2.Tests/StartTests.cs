/*
 * Checks that starting the project main loop enables Sentry and builds a root window; Close undoes
 * the SDK setup afterwards.
 */
using Xunit;

namespace RO2.Tests;

public class StartTests
{
    [Fact]
    public void TheMainLoopSetsUpCrashReportingOutsideTheEditor()
    {
        var tree = new ProjectMainLoop();
        tree._Initialize();
        try
        {
            Assert.True(Sentry.SentrySdk.IsEnabled);
            Assert.NotNull(tree.Root);
        }
        finally { Sentry.SentrySdk.Close(); }
    }
}
