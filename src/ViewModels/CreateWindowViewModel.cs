/*
 * Backs the create dialog: Ok closes it with true only once a name and a creator are chosen, and
 * Cancel closes it with false.
 */
using Avalonia.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ProxyChecker.Interfaces;

namespace ProxyChecker.ViewModels;

/// <summary>
/// The create dialog: the new checker's name and the creator that makes it.
/// </summary>
internal partial class CreateWindowViewModel(IReadOnlyList<ICreator> creators) : ObservableObject
{
    public Window? Window { get; set; }

    public string Name { get; set; } = "";

    public IReadOnlyList<ICreator> Creators => creators;

    /// <summary>
    /// Preselects the first creator; with an empty list it stays null, so Ok never closes.
    /// </summary>
    [ObservableProperty] private ICreator? _selectedCreator = creators.FirstOrDefault();

    [RelayCommand]
    private void Ok()
    {
        if (!string.IsNullOrWhiteSpace(Name) && SelectedCreator != null)
            Window?.Close(true);
    }

    [RelayCommand]
    private void Cancel() => Window?.Close(false);
}
