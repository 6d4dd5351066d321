// Stand-in for the Sentry.Godot package (Sentry's Godot integration), which no registry serves.
// It hands on to the real Sentry SDK (the `Sentry` package), which does the crash reporting.
using System;

namespace Sentry.Godot;

public static class SentrySdk
{
    public static IDisposable Init(Action<SentryOptions> configureOptions) => global::Sentry.SentrySdk.Init(configureOptions);
}
