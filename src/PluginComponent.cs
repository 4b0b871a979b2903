namespace MyApp.Articles.StdGridPlugin;

// Contains component type and its namespaces
// Needed to set it to ViewModel when changing FormsMenu, and need for the injector
public static class PluginComponent
{
    /// <summary>
    /// Null until assigned despite default!; set it before any read.
    /// </summary>
    public static Type ComponentType { get; set; } = default!;
    public static Dictionary<string, Type> Dicc { get; set; } = new Dictionary<string, Type>();
}
