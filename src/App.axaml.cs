/*
 * Sets up the Avalonia application. Initialize loads the XAML. For a desktop run, the main window
 * is the checkers window over a ProxyChecker folder in the user's application data, offering only
 * the proxy-check creator.
 */
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using ProxyChecker.ViewModels;

namespace ProxyChecker;

internal partial class App : Application
{
    public override void Initialize() => AvaloniaXamlLoader.Load(this);

    public override void OnFrameworkInitializationCompleted()
    {
        // Other lifetimes get no main window here.
        if (ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
            desktop.MainWindow = CreateMainWindow(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ProxyChecker"));
        base.OnFrameworkInitializationCompleted();
    }

    /// <summary>
    /// Creates the checkers window over the checkers saved in <paramref name="folder"/>.
    /// </summary>
    public static CheckersWindow CreateMainWindow(string folder) =>
        new(new CheckersWindowViewModel(folder, [new ProxyCheckCreator()]));
}
