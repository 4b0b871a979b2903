/*
 * Base for the page that prints the inventory detailed by serial number or lot. Initialization
 * subscribes to the controller's state changes so the page re-renders, awaits the controller's
 * filter setup and keeps the first registered article report plugin. GetReportAsync turns the
 * filter and the session's channel name into the report's heading texts. It then requests the
 * detailed serial/lot report for the selected articles. Disposal unsubscribes from the controller.
 */
using Microsoft.AspNetCore.Components;
using MyApp.Application.Infrastructure.Auth;
using MyApp.Articles.StdGridPlugin.Controllers;
using DevExpress.XtraReports.UI;
using MyApp.CommonPlugin;
using MyApp.ReportPlugin.Abstractions;
using System.Linq;

namespace MyApp.Articles.StdGridPlugin.Components
{
    public class LlistatInventariDetallatSerieLotBase : ComponentBase, IDisposable
    {
        [Inject] public ISessioInfoService SessioInfoService { get; set; }
        [Inject] public ILlistatInventariDetallatSerieLotController Controller { get; set; }
        [Inject] public GenericPluginProvider<IArticleReportPlugin> ArticleReportPluginProvider { get; set; }
        private IArticleReportPlugin _articleReportPlugin {  get; set; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            if (Controller != null)
            {
                Controller.OnStateChanged += StateHasChanged;
                await Controller.InitFilterAsync();
            }
            // The provider's list is queried twice; an empty list leaves the plugin null.
            if (ArticleReportPluginProvider != null && ArticleReportPluginProvider.GetPlugins().Any())
            {
                _articleReportPlugin = ArticleReportPluginProvider.GetPlugins().First();
            }
        }
        public async Task<XtraReport> GetReportAsync()
        {
            // No plugin or no controller gives an empty report instead of null.
            if (_articleReportPlugin == null || Controller == null) return new XtraReport();
            var sessioDto=SessioInfoService?.GetSessio();
            // Same headings as the grouped listing, with a different title; each range end and the
            // warehouse are dereferenced, so none may be null.
            string title = $"Inventari detall Sèrie/Lot Valorat a Preu Cost Mig - {Controller.Filter.CodiTipusInventari} -"; string subtitle = $"Selecció de valors: Des de {Controller.Filter.FamiliaIni.CodiFamilia} a {Controller.Filter.FamiliaFi.CodiFamilia} De: {Controller.Filter.ArticleIni.CodiArticle} a {Controller.Filter.ArticleFi.CodiArticle} Magatzem: {Controller.Filter.Magatzem.NomMagatzem} Fins Data: {Controller.Filter.DataFi.ToString("dd/MM/yyyy")}";
            // The channel name is used when a session exists, otherwise an empty string.
            string dadesTreball = sessioDto is not null ?  sessioDto.NomCanal : "";
            return await _articleReportPlugin.ObtenirLlistatDetallatSerieLotReportAsync(title, subtitle, dadesTreball, Controller.SelArticles);
        }
        
        
        #region Dispose pattern
        private bool _disposed = false;

        ~LlistatInventariDetallatSerieLotBase()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Guarded so a second call is a no-op; only an explicit Dispose removes the handler.
            if (!_disposed)
            {
                if (disposing && Controller != null)
                {
                    Controller.OnStateChanged -= StateHasChanged;
                }
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
