// Stand-in for the host ERP's plug-in framework: plug-in provider and plug-in contracts.
using DevExpress.XtraReports.UI;

namespace MyApp.CommonPlugin
{
    /// <summary>The registered plug-ins of one API.</summary>
    public class GenericPluginProvider<T>
    {
        private readonly IReadOnlyList<T> _plugins;

        public GenericPluginProvider(IEnumerable<T> plugins) => _plugins = plugins.ToList();

        public IReadOnlyList<T> GetPlugins() => _plugins;
    }
}

namespace MyApp.HtmlFragmentPlugin.Abstractions
{
    public interface IHtmlFragmentPlugin { }
}

namespace MyApp.FormPlugin.Abstractions
{
    public interface IFormPlugin { }
}

namespace MyApp.NavigationPlugin.Abstractions
{
    /// <summary>A menu entry: group, order in the group, text, relative url and icon class.</summary>
    public record NavigationItem(string Group, int Order, string Text, string Url, string Icon);

    public interface INavigationPlugin
    {
        Task<IReadOnlyList<NavigationItem>> GetNavigationItemsAsync();
    }
}

namespace MyApp.ReportPlugin.Abstractions
{
    /// <summary>Builds the article reports from a title, a subtitle, the work data and the rows.</summary>
    public interface IArticleReportPlugin
    {
        Task<XtraReport> ObtenirLlistatPerArticlesReportAsync(string title, string subtitle, string dadesTreball, IReadOnlyList<object> rows);
        Task<XtraReport> ObtenirLlistatDetallatSerieLotReportAsync(string title, string subtitle, string dadesTreball, IReadOnlyList<object> rows);
    }
}
