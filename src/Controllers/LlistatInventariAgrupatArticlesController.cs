/*
 * Backs a grouped inventory listing screen. InitFilterAsync loads the warehouse, family, article
 * and inventory-type lists and seeds the filter with the first warehouse and with the
 * first-to-last ranges of the family and article lists. InitGridAsync sends the filter values to
 * the facade, wraps the returned query in an EntityInstantFeedbackSource keyed on four fields, and
 * groups the grid by CodiFamilia. Changing either family bound reloads the article list for the
 * new range, and each drop-down reloads its own list when it opens. Printing goes through a
 * validation popup and then a report popup, each tracked by a UI flag.
 */
using DevExpress.Blazor;
using DevExpress.Data.Linq;
using Microsoft.Extensions.Localization;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.FamiliaFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Application.Features.SessioFeatures.Projections;
using MyApp.Application.Infrastructure.Auth;
using MyApp.Articles.StdGridPlugin.Data.Models;
using MyApp.Articles.StdGridPlugin.Facades;
using MyApp.Articles.StdSharedPlugin.App.Translations;
using MyApp.Articles.StdSharedPlugin.Data.Responses;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Common.Enums;
using MyApp.Common.Extensions;
using MyApp.Common.Services;
using System.ComponentModel.DataAnnotations;

namespace MyApp.Articles.StdGridPlugin.Controllers
{
    public class LlistatInventariAgrupatArticlesController : ILlistatInventariAgrupatArticlesController, IDisposable
    {
        #region Dependencies

        private IStringLocalizer<ArticlesTranslation> _trad { get; set; }

        private ILlistatInventariAgrupatArticlesFacade _facade { get; set; }

        private IAdsToastService _toastService { get; set; }
        #endregion

        #region Properties

        public EntityInstantFeedbackSource DataSource { get; set; } = default!;

        public List<MagatzemMinimalRes>? MagatzemsDataSource { get; private set; }

        public List<FamiliaMinimalRes>? FamiliesDataSource { get; private set; }
        
        /// <summary>
        /// Holds one wrapper per TipusInventariEnum value, each carrying its translated display
        /// text.
        /// </summary>
        public List<TipusInventariTypeWrapper>? TipusInventarisDataSource { get; private set; }

        /// <summary>
        /// Holds only the articles within the filter's current family range.
        /// </summary>
        public IEnumerable<ArticleMinimalRes>? ArticlesDataSource { get; private set; }
        
        #endregion
        #region Events 

        public event Action? OnStateChanged;

        #endregion

        #region UI Properties

        /// <summary>
        /// Builds a new list on every read. Caixa is also the constructor's default choice.
        /// </summary>
        public IList<TipusImpresioEnum> OpcionsImpresio => new List<TipusImpresioEnum>()
        {
            TipusImpresioEnum.Caixa,
            TipusImpresioEnum.DataTable,
        };

        public LlistatInventariTabularFilter Filter { get; set; }

        /// <summary>
        /// Holds the selected grid rows. While it is empty, GetIsImprimirModelButtonEnabled returns
        /// false.
        /// </summary>
        public IReadOnlyList<object> SelArticles { get; set; }

        /// <summary>
        /// The session captured at construction. Its CodiEmpresa fills the placeholder entries that
        /// InitFilterAsync uses when a list comes back empty.
        /// </summary>
        private SessioDto SessioDto { get; set; }

        public IList<EstatFilterInterval>? EstatFilterIntervals { get; set; }

        #endregion

        #region UI Bindings

        public IGrid? GridRef { get; set; }

        public IReadOnlyList<string?> KeyFieldNames { get; set; }

        public bool IsLoadingGrid { get; set; } = false;
        
        public bool IsMostrarReportValidationPopupVisible { get; set; } = false;

        public bool IsReportPopupVisible { get; set; } = false;

        public TipusImpresioEnum OpcioImpresioSel { get; set; }
        #endregion

        #region Constructor

        public LlistatInventariAgrupatArticlesController(
            ILlistatInventariAgrupatArticlesFacade facade,
            IStringLocalizer<ArticlesTranslation> trad,
            IAdsToastService toastService,
            ISessioInfoService sessioInfoService)
        {
            this._facade = facade ?? throw new ArgumentNullException("Facade not ijected");
            this._trad = trad ?? throw new ArgumentNullException("Trad not ijected");
            this._toastService = toastService ?? throw new ArgumentNullException("ToastService not ijected");

            // These four names join into "CodiEmpresa;CodiArticle;CodiFamilia;CodiMagatzem", so a
            // row is identified by the combination of all four values.
            KeyFieldNames = new List<string> {
                "CodiEmpresa",
                "CodiArticle",
                "CodiFamilia",
                "CodiMagatzem",
            };

            // Construction fails when the service or its session is missing, so SessioDto is never
            // null afterwards.
            if (sessioInfoService is null) throw new ArgumentNullException("SessioInfoService not ijected");
            var sessio = sessioInfoService is not null ? sessioInfoService.GetSessio() : null;
            if (sessio is null)
            {
                throw new Exception("SessioInfoService not ijected");
            }

            this.SessioDto = sessio;

            // Placeholder entries keep the filter's members non-null until InitFilterAsync
            // replaces them. The family callbacks and the article drop-down read FamiliaIni and
            // FamiliaFi directly.
            Filter = new LlistatInventariTabularFilter()
            {
                Magatzem = new MagatzemMinimalRes(),
                FamiliaIni = new FamiliaMinimalRes(),
                FamiliaFi = new FamiliaMinimalRes(),
                ArticleIni = new ArticleMinimalRes(),
                ArticleFi = new ArticleMinimalRes(),
            };
            OpcioImpresioSel = TipusImpresioEnum.Caixa;
            SelArticles = new List<ObtenirLlistatInventariAgrupatArticlesTabularRes>();
        }

        #endregion
        #region AsyncMethods
        /// <summary>
        /// Loads warehouses, then families, then articles, in that order, because the article query
        /// needs the family bounds. It replaces Filter as a whole, so any earlier user choices are
        /// lost.
        /// </summary>
        public async Task InitFilterAsync()
        {
            this.MagatzemsDataSource = await _facade.MagatzemCmbDataAsync();

            // An empty list gives a placeholder in the session's company instead of null, so the
            // filter always has a warehouse.
            var primerMag = MagatzemsDataSource.Any() ?
                MagatzemsDataSource.First() :
                new MagatzemMinimalRes
                {
                    CodiEmpresa = SessioDto.CodiEmpresa,
                    CodiMagatzem = 1,
                    NomMagatzem = "Magatzem 1"
                };

            this.FamiliesDataSource = await _facade.FamiliaCmbDataAsync();

            // With a single family, the first and last entries are the same one, so the range
            // covers only that family.
            var primeraFami = FamiliesDataSource.Any() ?
                FamiliesDataSource.First() : 
                new FamiliaMinimalRes
                {
                    CodiEmpresa = SessioDto.CodiEmpresa,
                    CodiFamilia = "0",
                    NomFamilia = "Selecciona família"
                };

            var ultimaFami = FamiliesDataSource.Any() ?
                FamiliesDataSource.Last() :
                new FamiliaMinimalRes
                {
                    CodiEmpresa = SessioDto.CodiEmpresa,
                    CodiFamilia = "0",
                    NomFamilia = "Selecciona família"
                };

            // For example, if the families run from A to F, this loads the articles for families A
            // through F.
            this.ArticlesDataSource = await _facade.ArticleCmbDataAsync(primeraFami.CodiFamilia, ultimaFami.CodiFamilia);

            var primerArtic = ArticlesDataSource.Any() ?
                ArticlesDataSource.First() :
                new ArticleMinimalRes
                {
                    CodiEmpresa = SessioDto.CodiEmpresa,
                    CodiArticle = "0",
                    NomArticle = "Selecciona article"
                };

            var ultimArtic = ArticlesDataSource.Any() ?
                ArticlesDataSource.Last() :
                new ArticleMinimalRes
                {
                    CodiEmpresa = SessioDto.CodiEmpresa,
                    CodiArticle = "0",
                    NomArticle = "Selecciona article"
                };
            
            // Each value's DisplayAttribute Name serves as the localization key. An empty key is
            // used when Name is null.
            this.TipusInventarisDataSource = Enum.GetValues(typeof(TipusInventariEnum))
           .OfType<TipusInventariEnum>()
           .Select(t => new TipusInventariTypeWrapper
           {
               Type = t,
               DisplayText = BuscarTrad(t.GetAttribute<DisplayAttribute>().Name ?? string.Empty)
           })
           .ToList();

            // TipusInventari takes the first value returned by Enum.GetValues.
            this.Filter = new LlistatInventariTabularFilter()
            {
                Magatzem = primerMag,
                FamiliaIni = primeraFami,
                FamiliaFi = ultimaFami,
                ArticleIni = primerArtic,
                ArticleFi = ultimArtic,
                TipusInventari = this.TipusInventarisDataSource.First()
            };
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Follows the same pattern as the grid controller: callers pass the current values for the
        /// flags they leave alone.
        /// </summary>
        private void SetUIFlags(bool isLoadingGrid, bool isMostrarReportValidationPopupVisible, bool isReportPopupVisible)
        {
            this.IsLoadingGrid = isLoadingGrid;
            this.IsMostrarReportValidationPopupVisible = isMostrarReportValidationPopupVisible;
            this.IsReportPopupVisible = isReportPopupVisible;
        }

        public async Task InitGridAsync()
        {
            this.SetUIFlags(true, this.IsMostrarReportValidationPopupVisible, this.IsReportPopupVisible);

            try
            {
                // Filter entries that are null are replaced by fixed fallback bounds before the
                // facade call, so the facade always receives a value for each bound.
                var codiMagatzem = Filter.Magatzem is not null ? Filter.Magatzem.CodiMagatzem : -1;
                var codiFamiliaIni = Filter.FamiliaIni is not null ? Filter.FamiliaIni.CodiFamilia : ".";
                var codiFamiliaFi = Filter.FamiliaFi is not null ? Filter.FamiliaFi.CodiFamilia : "ZZZ";
                var codiArticleIni = Filter.ArticleIni is not null ? Filter.ArticleIni.CodiArticle : ".";
                var codiArticleFi = Filter.ArticleFi is not null ? Filter.ArticleFi.CodiArticle : "ZZZZZZZZZZZZZZZ";

                // DataFi is passed whatever the inventory type, although GetIsDataFiEnabled only
                // enables it for TancamentDeData.
                var _data = await _facade
                    .LoadDataSourceAsync(
                        codiMagatzem,  
                        codiFamiliaIni,   
                        codiFamiliaFi,
                        codiArticleIni,   
                        codiArticleFi,    
                        Filter.VeureExistenciaZero,
                        Filter.CodiTipusInventari,
                        Filter.DataFi
                    );

                // A failed load shows its message and leaves the grid with no rows.
                if (!_data.Succeeded)
                    _toastService.ShowToast(_data.Messages.FirstOrDefault() ?? string.Empty, AdsToastLevel.Error);

                var data = _data.Data;

                // The source being replaced is released first.
                DataSource?.Dispose();
                DataSource = new EntityInstantFeedbackSource(options =>
                {
                    options.KeyExpression = string.Join(";", KeyFieldNames);
                    options.QueryableSource = data;
                });

                // Grouping is applied after the source swap. It does nothing while GridRef is
                // unset.
                GridRef?.GroupBy("CodiFamilia");
            }
            finally
            {
                // The loading flag goes off even when the load throws.
                this.SetUIFlags(false, this.IsMostrarReportValidationPopupVisible, this.IsReportPopupVisible);
            }

            // Skipped when the load throws, as in ArticleGridController.
            this.OnStateChanged?.Invoke();
        }

        /// <summary>
        /// Returns false while Filter is null.
        /// </summary>
        public bool GetIsDataFiEnabled()
        {
            return Filter is not null &&
                Filter.CodiTipusInventari == TipusInventariEnum.TancamentDeData;
        }

        public bool GetIsImprimirModelButtonEnabled()
        {
            return SelArticles.Any();
        }

        /// <summary>
        /// Closes only the report popup; the other flags keep their values.
        /// </summary>
        public async Task OnTancarReportAsync()
        {
            this.SetUIFlags(
                this.IsLoadingGrid,
                this.IsMostrarReportValidationPopupVisible,
                false);

            await Task.CompletedTask;
        }

        public string BuscarTrad(string trad)
        {
            return _trad[trad];
        }

        /// <summary>
        /// First printing step: opens the validation popup.
        /// </summary>
        public async Task MostrarReportValidationPopupAsync() {
            this.SetUIFlags(this.IsLoadingGrid, true, this.IsReportPopupVisible);

            await Task.CompletedTask;
        }

        /// <summary>
        /// Accepting the validation popup swaps it for the report popup in one write.
        /// </summary>
        public async Task OnAcceptMostrarReportAsync()
        {
            this.SetUIFlags(
                this.IsLoadingGrid,
                false,
                true);

            await Task.CompletedTask;
        }

        /// <summary>
        /// Rejecting closes the validation popup and leaves the report popup's flag unchanged.
        /// </summary>
        public async Task OnRejectMostrarReportAsync()
        {
            this.SetUIFlags(
                this.IsLoadingGrid,
                false,
                this.IsReportPopupVisible);

            await Task.CompletedTask;
        }
        #endregion
        #region Action Callbacks
        /// <summary>
        /// Null selections are ignored. Otherwise it updates the lower family bound and reloads the
        /// article list. For example, moving the start from A to C with the end at F loads articles
        /// for C through F. The article bounds in Filter are not changed.
        /// </summary>
        public async Task OnSelectedFamiliaIniEventHandlerAsync(FamiliaMinimalRes familia) 
        {
            if (familia is not null)
            {
                Filter.FamiliaIni = familia;
                this.ArticlesDataSource = await _facade.ArticleCmbDataAsync(Filter.FamiliaIni.CodiFamilia, Filter.FamiliaFi.CodiFamilia);
            }
        }

        /// <summary>
        /// Mirrors the lower-bound handler for the upper family bound.
        /// </summary>
        public async Task OnSelectedFamiliaFiEventHandlerAsync(FamiliaMinimalRes familia)
        {
            if (familia is not null)
            {
                Filter.FamiliaFi = familia;
                this.ArticlesDataSource = await _facade.ArticleCmbDataAsync(Filter.FamiliaIni.CodiFamilia, Filter.FamiliaFi.CodiFamilia);
            }
        }

        /// <summary>
        /// Reloads the list only when the drop-down opens (value is true); closing it does nothing.
        /// </summary>
        public async Task OnDropDownMagatzemVisibleChangedAsync(bool value)
        {
            if (value)
            {
                this.MagatzemsDataSource = await _facade.MagatzemCmbDataAsync();
            }            
        }

        public async Task OnDropDownFamiliaVisibleChangedAsync(bool value)
        {
            if (value)
            {
                this.FamiliesDataSource = await _facade.FamiliaCmbDataAsync();
            }
        }

        /// <summary>
        /// Uses the current family bounds, which the constructor's placeholders keep non-null
        /// before InitFilterAsync runs.
        /// </summary>
        public async Task OnDropDownArticleVisibleChangedAsync(bool value)
        {
            if (value)
            {
                this.ArticlesDataSource = await _facade.ArticleCmbDataAsync(Filter.FamiliaIni.CodiFamilia, Filter.FamiliaFi.CodiFamilia);
            }
        }
        #endregion
        #region IDisposable

        private bool _disposed = false;

        ~LlistatInventariAgrupatArticlesController()
        {
            Dispose(false);
        }

        /// <summary>
        /// Same disposal pattern as the grid controller: only the explicit path releases
        /// DataSource, and later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    DataSource?.Dispose();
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
