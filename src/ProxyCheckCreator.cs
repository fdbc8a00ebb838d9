using ProxyChecker.Interfaces;

namespace ProxyChecker;

/// <summary>
/// The program's own creator: checkers that request an address through the proxy.
/// </summary>
internal class ProxyCheckCreator : ICreator
{
    public string Name => "Proxy check";

    public string Description => "Requests the address through the proxy and waits no longer than the timeout.";

    public object CreateSettings() => new ProxyCheckSettings();
}

/// <summary>
/// What a proxy check needs: the address to request and how long to wait for it.
/// </summary>
internal class ProxyCheckSettings
{
    public string Url { get; set; } = "http://example.com/";

    public int TimeoutSeconds { get; set; } = 10;
}
