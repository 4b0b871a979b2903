// Stand-in for the host ERP's report plug-in: builds the article reports from what it is given.
using DevExpress.XtraReports.UI;
using MyApp.ReportPlugin.Abstractions;

namespace MyApp.Host.Services;

public class ArticleReportPlugin : IArticleReportPlugin
{
    public Task<XtraReport> ObtenirLlistatPerArticlesReportAsync(string title, string subtitle, string dadesTreball, IReadOnlyList<object> rows) =>
        Task.FromResult(Build(title, subtitle, dadesTreball, rows));

    public Task<XtraReport> ObtenirLlistatDetallatSerieLotReportAsync(string title, string subtitle, string dadesTreball, IReadOnlyList<object> rows) =>
        Task.FromResult(Build(title, subtitle, dadesTreball, rows));

    private static XtraReport Build(string title, string subtitle, string dadesTreball, IReadOnlyList<object> rows)
    {
        var report = new XtraReport { DisplayName = title, DataSource = rows.ToList() };
        report.HeaderLines.Add(subtitle);
        report.HeaderLines.Add(dadesTreball);
        return report;
    }
}
