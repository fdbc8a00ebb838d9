/*
 * Holds the fixed interface texts as static read-only properties, and each expression-bodied
 * getter returns the same literal on every read.
 */
namespace ProxyChecker.Interfaces.Resources;

/// <summary>
/// Strings shown by the windows.
/// </summary>
public static class Resource
{
    public static string CheckersWindowTitle => "Proxy checkers";
    public static string AddButtonText => "Add";
    public static string MakeActiveButtonText => "Make active";
    /// <summary>
    /// Also serves as the prefix of the settings dialog title, as in "Settings: a".
    /// </summary>
    public static string SettingsButtonText => "Settings";
    public static string DeleteButtonText => "Delete";
    public static string OkButtonText => "OK";
    public static string CancelButtonText => "Cancel";
    public static string NameLabel => "Name:";
    public static string CreatorLabel => "Creator:";
    public static string UrlLabel => "URL to request:";
    public static string TimeoutLabel => "Timeout, seconds:";
}
