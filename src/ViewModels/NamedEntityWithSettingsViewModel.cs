/*
 * Backs the settings dialog, whose caller reads Name and the settings object back after Ok closes
 * it with true.
 */
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;

namespace ProxyChecker.ViewModels;

/// <summary>
/// The settings dialog: a checker's name and its creator's settings.
/// </summary>
internal partial class NamedEntityWithSettingsViewModel
{
    public Window? Window { get; set; }

    public string Title { get; init; } = "";

    public string Name { get; set; } = "";

    public string Description { get; init; } = "";

    public object? Settings { get; init; }

    [RelayCommand]
    private void Ok()
    {
        // A blank name keeps the dialog open, though Cancel still closes it.
        if (!string.IsNullOrWhiteSpace(Name))
            Window?.Close(true);
    }

    [RelayCommand]
    private void Cancel() => Window?.Close(false);
}
