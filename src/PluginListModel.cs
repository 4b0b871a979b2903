/*
 * Exposes the plugins of a HotReloadPluginProvider as a bindable property by turning the
 * provider's PluginsChanged event into a PropertyChanged notification for Plugins.
 */
using System.ComponentModel;

namespace MyApp.Articles.StdGridPlugin;

public sealed class PluginListModel<TPluginApi> : INotifyPropertyChanged
{
    private readonly HotReloadPluginProvider<TPluginApi> _pluginProvider;

    public PluginListModel(HotReloadPluginProvider<TPluginApi> pluginProvider)
    {
        _pluginProvider = pluginProvider;
        _pluginProvider.PluginsChanged += PluginProvider_PluginsChanged;
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public IReadOnlyList<TPluginApi> Plugins
    {
        // Read from the provider on every access, so listeners that re-read after a notification
        // see the current set.
        get { return _pluginProvider.GetPlugins(); }
    }

    private void PluginProvider_PluginsChanged(object? sender, EventArgs e)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Plugins)));
    }
}
