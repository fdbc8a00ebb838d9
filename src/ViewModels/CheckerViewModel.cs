using CommunityToolkit.Mvvm.ComponentModel;

namespace ProxyChecker.ViewModels;

/// <summary>
/// One saved checker in the list.
/// </summary>
internal partial class CheckerViewModel : ObservableObject
{
    [ObservableProperty] private string _fileName = "";

    [ObservableProperty] private bool _isCurrent;
}
