/*
 * Keeps the checker list in step with a folder of JSON files. The list is read once at
 * construction, and each command then changes the files and the entries together. A file stores
 * the creator's name and its settings, and that creator, found again by name, decides the settings
 * type when they are read back. Add and Settings need Window set, because it owns their dialogs.
 */
using System.Collections.ObjectModel;
using System.Text.Json;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Input;
using ProxyChecker.Interfaces;
using ProxyChecker.Interfaces.Resources;

namespace ProxyChecker.ViewModels;

/// <summary>
/// The checkers list. Each checker is one JSON file in <paramref name="folder"/>, named after it;
/// the file "current" there holds the current checker's name.
/// </summary>
internal partial class CheckersWindowViewModel(string folder, IReadOnlyList<ICreator> creators)
{
    /// <summary>
    /// Must be the same path that LoadCheckers builds, because that method is static and can't read
    /// this field.
    /// </summary>
    private readonly string _currentFile = Path.Combine(folder, "current");

    public Window? Window { get; set; }

    public ObservableCollection<CheckerViewModel> Checkers { get; } = new(LoadCheckers(folder));

    private static IEnumerable<CheckerViewModel> LoadCheckers(string folder)
    {
        // Creating the folder first keeps GetFiles from throwing on a first start.
        Directory.CreateDirectory(folder);
        var currentFile = Path.Combine(folder, "current");
        var current = File.Exists(currentFile) ? File.ReadAllText(currentFile) : null;
        // Files b.json and a.json are listed as a, b, and only the entry whose name exactly equals
        // the text of "current" is marked.
        return Directory.GetFiles(folder, "*.json").Select(Path.GetFileNameWithoutExtension).Order()
            .Select(name => new CheckerViewModel { FileName = name!, IsCurrent = name == current });
    }

    private string PathOf(string name) => Path.Combine(folder, name + ".json");

    private void Save(string name, ICreator creator, object? settings) =>
        File.WriteAllText(PathOf(name), JsonSerializer.Serialize(new CheckerFile<object?>(creator.Name, settings)));

    [RelayCommand]
    private async Task Add()
    {
        var model = new CreateWindowViewModel(creators);
        if (!await new CreateWindow(model).ShowDialog<bool>(Window!))
            return;
        Save(model.Name, model.SelectedCreator!, model.SelectedCreator!.CreateSettings());
        Checkers.Add(new CheckerViewModel { FileName = model.Name });
    }

    [RelayCommand]
    private void MakeCurrent(CheckerViewModel checker)
    {
        File.WriteAllText(_currentFile, checker.FileName);
        foreach (var item in Checkers)
            item.IsCurrent = item == checker;
    }

    [RelayCommand]
    private async Task Settings(CheckerViewModel checker)
    {
        // Settings are read as raw JSON and then typed by the runtime type of a fresh
        // CreateSettings() result; First throws when no creator has the saved name.
        var file = JsonSerializer.Deserialize<CheckerFile<JsonElement>>(File.ReadAllText(PathOf(checker.FileName)))!;
        var creator = creators.First(c => c.Name == file.Creator);
        var model = new NamedEntityWithSettingsViewModel
        {
            Title = $"{Resource.SettingsButtonText}: {checker.FileName}",
            Name = checker.FileName,
            Description = creator.Description,
            Settings = file.Settings.Deserialize(creator.CreateSettings().GetType()),
        };
        if (!await new SettingsWindow(model).ShowDialog<bool>(Window!))
            return;
        // Deleting before saving makes a rename from a to b leave only b.json, while an unchanged
        // name just rewrites a.json.
        File.Delete(PathOf(checker.FileName));
        Save(model.Name, creator, model.Settings);
        if (checker.IsCurrent)
            File.WriteAllText(_currentFile, model.Name);
        checker.FileName = model.Name;
    }

    [RelayCommand]
    private void Delete(CheckerViewModel checker)
    {
        File.Delete(PathOf(checker.FileName));
        if (checker.IsCurrent)
            File.Delete(_currentFile);
        Checkers.Remove(checker);
    }

    private record CheckerFile<T>(string Creator, T Settings);
}
