using MyApp.CommonPlugin;
using System.Reflection.Metadata;

[assembly: MetadataUpdateHandler(typeof(MyApp.Articles.StdGridPlugin.HotReloadNotifier))]

namespace MyApp.Articles.StdGridPlugin;

/// <summary>
/// The plug-ins of an API, as the generic provider gives them, telling when .NET hot reload has
/// updated the running code so the lists built from them can be read again.
/// </summary>
public sealed class HotReloadPluginProvider<TPluginApi> : IDisposable
{
    private readonly GenericPluginProvider<TPluginApi> _pluginProvider;

    public HotReloadPluginProvider(GenericPluginProvider<TPluginApi> pluginProvider)
    {
        _pluginProvider = pluginProvider ?? throw new ArgumentNullException("PluginProvider not injected!");
        HotReloadNotifier.Updated += HotReloadNotifier_Updated;
    }

    public event EventHandler? PluginsChanged;

    public IReadOnlyList<TPluginApi> GetPlugins() => _pluginProvider.GetPlugins();

    private void HotReloadNotifier_Updated() => PluginsChanged?.Invoke(this, EventArgs.Empty);

    public void Dispose() => HotReloadNotifier.Updated -= HotReloadNotifier_Updated;
}

/// <summary>
/// Called by the runtime after each hot reload update (MetadataUpdateHandler).
/// </summary>
internal static class HotReloadNotifier
{
    public static event Action? Updated;

    public static void UpdateApplication(Type[]? updatedTypes) => Updated?.Invoke();
}
