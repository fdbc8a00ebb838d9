/*
 * Binds the dialog to its view model, hands that view model this window, and focuses the name box
 * once opened.
 */
using Avalonia.Controls;
using ProxyChecker.ViewModels;

namespace ProxyChecker;

internal partial class CreateWindow : Window
{
    public CreateWindow(CreateWindowViewModel viewModel)
    {
        DataContext = viewModel;
        viewModel.Window = this;
        InitializeComponent();
    }

    // The XAML compiler needs a public parameterless constructor once the root sets x:CompileBindings.
    public CreateWindow() : this(new CreateWindowViewModel([])) { }

    protected override void OnOpened(EventArgs e)
    {
        base.OnOpened(e);
        // Focus is set here rather than in the constructor, because controls can take focus only
        // after the window is shown.
        tbName.Focus();
    }
}
