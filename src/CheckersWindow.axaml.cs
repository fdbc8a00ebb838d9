using Avalonia.Controls;
using ProxyChecker.ViewModels;

namespace ProxyChecker;

internal partial class CheckersWindow : Window
{
    public CheckersWindow(CheckersWindowViewModel viewModel)
    {
        DataContext = viewModel;
        viewModel.Window = this;
        
        InitializeComponent();
    }
}
