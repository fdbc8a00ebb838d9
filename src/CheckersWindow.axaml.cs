using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using ProxyChecker.ViewModels;

namespace ProxyChecker;

internal class CheckersWindow : Window
{
    public CheckersWindow(CheckersWindowViewModel viewModel)
    {
        DataContext = viewModel;
        viewModel.Window = this;
        
        InitializeComponent();
    }
    
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator",
                   "12.1.1.0")]
    [ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
    }
}
