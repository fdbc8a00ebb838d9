/*
 * Drives the checkers window headlessly over a fresh temporary folder for each test and checks
 * both the list the view model shows and the JSON files on disk. Opening a second window over the
 * same folder plays the part of a restart. Dialog flows run the async command, pump the dispatcher
 * so the dialog opens, act on the dialog's view model, then pump again so the command can finish.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using ProxyChecker;
using ProxyChecker.ViewModels;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(ProxyChecker.Tests.CheckersTests))]

namespace ProxyChecker.Tests;

public class CheckersTests
{
    /// <summary>
    /// The assembly attribute names this class, and the headless runner builds its app through this
    /// method.
    /// </summary>
    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<App>().UseHeadless(new AvaloniaHeadlessPlatformOptions());

    private readonly string _folder = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Every named checker gets the same proxy-check JSON; Start() with no names only opens another
    /// window.
    /// </summary>
    private CheckersWindow Start(params string[] names)
    {
        foreach (var name in names)
            File.WriteAllText(Path.Combine(_folder, name + ".json"),
                """{"Creator":"Proxy check","Settings":{"Url":"http://a/","TimeoutSeconds":5}}""");
        var window = App.CreateMainWindow(_folder);
        window.Show();
        return window;
    }

    private static CheckersWindowViewModel Model(Window window) => (CheckersWindowViewModel)window.DataContext!;

    /// <summary>
    /// RunJobs lets the command reach ShowDialog, so its dialog becomes the window's single owned
    /// window; Single throws otherwise.
    /// </summary>
    private static T Dialog<T>(Window window)
    {
        Dispatcher.UIThread.RunJobs();
        return (T)window.OwnedWindows.Single().DataContext!;
    }

    private string[] Files() => Directory.GetFiles(_folder, "*.json").Select(Path.GetFileName).Order().ToArray()!;

    [AvaloniaFact]
    public void Start_lists_the_saved_checkers()
    {
        // The files are written as b then a but listed as a, b, because loading sorts the names.
        var window = Start("b", "a");

        Assert.Equal(["a", "b"], Model(window).Checkers.Select(c => c.FileName));
        Assert.Equal("Proxy checkers", window.Title);
    }

    [AvaloniaFact]
    public void Make_current_is_remembered_after_a_restart()
    {
        var model = Model(Start("a", "b"));
        model.MakeCurrentCommand.Execute(model.Checkers[0]);
        // Making b current clears a in memory, and the "current" file makes a new window agree.
        model.MakeCurrentCommand.Execute(model.Checkers[1]);

        Assert.False(model.Checkers[0].IsCurrent);
        Assert.Equal([false, true], Model(Start()).Checkers.Select(c => c.IsCurrent));
    }

    [AvaloniaFact]
    public void Delete_removes_the_file_and_the_current_choice()
    {
        var model = Model(Start("a", "b"));
        model.MakeCurrentCommand.Execute(model.Checkers[0]);
        // Deleting the current checker also deletes "current", so no entry is marked after the
        // restart.
        model.DeleteCommand.Execute(model.Checkers[0]);

        Assert.Equal(["b.json"], Files());
        Assert.DoesNotContain(Model(Start()).Checkers, c => c.IsCurrent);
    }

    [AvaloniaFact]
    public void Add_saves_a_checker_of_the_selected_creator()
    {
        var window = Start();
        Model(window).AddCommand.Execute(null);
        var dialog = Dialog<CreateWindowViewModel>(window);
        dialog.Name = "new";
        dialog.OkCommand.Execute(null);
        // Ok closes the dialog with true, and this pump lets Add resume and save.
        Dispatcher.UIThread.RunJobs();

        Assert.Equal("new", Model(window).Checkers.Single().FileName);
        Assert.Contains("\"Creator\":\"Proxy check\"", File.ReadAllText(Path.Combine(_folder, "new.json")));
    }

    [AvaloniaFact]
    public void Add_refuses_an_empty_name()
    {
        var window = Start();
        Model(window).AddCommand.Execute(null);
        var dialog = Dialog<CreateWindowViewModel>(window);
        // With a blank name Ok leaves the dialog open, so only Cancel closes it and nothing is
        // saved.
        dialog.OkCommand.Execute(null);
        dialog.CancelCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();

        Assert.Empty(Model(window).Checkers);
        Assert.Empty(Files());
    }

    [AvaloniaFact]
    public void Settings_ok_renames_and_saves_the_settings()
    {
        var window = Start("a");
        var model = Model(window);
        model.SettingsCommand.Execute(model.Checkers[0]);
        var dialog = Dialog<NamedEntityWithSettingsViewModel>(window);
        Assert.Equal("http://a/", ((ProxyCheckSettings)dialog.Settings!).Url);
        // Settings reads both the new name and this same settings object back after Ok.
        dialog.Name = "b";
        ((ProxyCheckSettings)dialog.Settings!).TimeoutSeconds = 7;
        dialog.OkCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();

        Assert.Equal("b", model.Checkers[0].FileName);
        Assert.Equal(["b.json"], Files());
        Assert.Contains("\"TimeoutSeconds\":7", File.ReadAllText(Path.Combine(_folder, "b.json")));
    }

    [AvaloniaFact]
    public void Settings_cancel_keeps_the_file()
    {
        var window = Start("a");
        var model = Model(window);
        var before = File.ReadAllText(Path.Combine(_folder, "a.json"));
        model.SettingsCommand.Execute(model.Checkers[0]);
        var dialog = Dialog<NamedEntityWithSettingsViewModel>(window);
        dialog.Name = "";
        // Ok is refused for a blank name, so the dialog stays open for the edits that Cancel then
        // throws away.
        dialog.OkCommand.Execute(null);
        dialog.Name = "b";
        ((ProxyCheckSettings)dialog.Settings!).TimeoutSeconds = 7;
        dialog.CancelCommand.Execute(null);
        Dispatcher.UIThread.RunJobs();

        Assert.Equal("a", model.Checkers[0].FileName);
        Assert.Equal(before, File.ReadAllText(Path.Combine(_folder, "a.json")));
    }
}
