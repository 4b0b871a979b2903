/*
 * Supplies a fixed navigation list to the plugin host. The two NavigationItem entries are built
 * once in the constructor, and GetNavigationItemsAsync returns them in an already completed task.
 */
using MyApp.NavigationPlugin.Abstractions;

namespace MyApp.Articles.StdGridPlugin;

public sealed class HtmlFragmentNavigationPlugin : INavigationPlugin
{
    private readonly IReadOnlyList<NavigationItem> _navigationItems;

    public HtmlFragmentNavigationPlugin()
    {
        _navigationItems = new List<NavigationItem>
        {
            new NavigationItem("NAV_MAGATZEMS", 1,"Articles", "articles", "fa-solid fa-boxes-stacked"),
            new NavigationItem("NAV_MAGATZEMS", 8,"Llistat d'inventari", "llistat_inventari", "fa-solid fa-file-lines"),
        };
    }

    // PluginApi implementation
    public Task<IReadOnlyList<NavigationItem>> GetNavigationItemsAsync()
    {
        // Every call returns the same list instance.
        return Task.FromResult(_navigationItems);
    }
}
