/*
 * Starts the app with platform detection and a classic desktop lifetime.
 */
using Avalonia;

namespace ProxyChecker;

internal static class Program
{
    [STAThread]
    public static void Main(string[] args) =>
        AppBuilder.Configure<App>().UsePlatformDetect().StartWithClassicDesktopLifetime(args);
}
