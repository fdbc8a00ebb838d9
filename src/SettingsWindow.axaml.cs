/*
 * Binds the view model to this window, hands the model a reference back to the window, and focuses
 * the name box once the window is shown.
 */
using System;
using Avalonia.Controls;
using ProxyChecker.ViewModels;

namespace ProxyChecker;

/// <summary>
/// Окно для редактирования имени и настроек
/// </summary>
internal partial class SettingsWindow : Window
{
    /// <summary>
    /// Создает окно настроек
    /// </summary>
    /// <param name="model">ViewModel для редактирования</param>
    public SettingsWindow(NamedEntityWithSettingsViewModel model)
    {
        DataContext = model;
        model.Window = this;
        InitializeComponent();
    }

    // The XAML compiler needs a public parameterless constructor once the root sets x:CompileBindings.
    public SettingsWindow() : this(new NamedEntityWithSettingsViewModel()) { }

    protected override void OnOpened(EventArgs e)
    {
        base.OnOpened(e);
        // Focus is set here, after the window has opened, rather than in the constructor.
        tbName.Focus();
    }
}
