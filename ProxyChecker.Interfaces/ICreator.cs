namespace ProxyChecker.Interfaces;

/// <summary>
/// A kind of checker: shown by name and description, and makes a new checker's settings.
/// </summary>
public interface ICreator
{
    string Name { get; }

    string Description { get; }

    object CreateSettings();
}
