/*
 * Controller behind the serial/lot inventory grid and report. It holds the filter, the combo
 * lists, the grid's data source and the popup flags. The constructor checks its dependencies and
 * the session and sets a placeholder filter. InitFilterAsync loads the combo lists and replaces
 * the filter with full ranges. InitGridAsync then queries the facade with that filter and wraps
 * the result as an instant-feedback source grouped by family. Changing either family bound reloads
 * the article list, and the popup methods only switch visibility flags.
 */
using DevExpress.Data.Linq;
using Microsoft.Extensions.Localization;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.FamiliaFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Articles.StdGridPlugin.Data.Models;
using MyApp.Articles.StdGridPlugin.Facades;
using MyApp.Articles.StdSharedPlugin.App.Translations;
using MyApp.Articles.StdSharedPlugin.Data.Responses;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Common.Enums;
using MyApp.Common.Extensions;
using MyApp.Common.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MyApp.Articles.StdGridPlugin.Controllers
{
    public class LlistatInventariDetallatSerieLotController : ILlistatInventariDetallatSerieLotController, IBaseGridController, IBaseReportController, IDisposable
    {
        #region Constructors
        public LlistatInventariDetallatSerieLotController(
				ILlistatInventariDetallatSerieLotFacade facade,
                IStringLocalizer<ArticlesTranslation> trad,
                IAdsToastService toastService,
                MyApp.Application.Infrastructure.Auth.ISessioInfoService sessioInfoService)
        {
            // Any missing dependency makes construction throw, so the fields below can be used
            // without null checks.
            _facade = facade ?? throw new ArgumentNullException("Facade not ijected");
            _trad = trad ?? throw new ArgumentNullException("Trad not ijected");
            _toastService = toastService ?? throw new ArgumentNullException("ToastService not ijected");
            // Joined with ";" in InitGridAsync into the key expression
            // "CodiEmpresa;CodiArticle;CodiNumSerieLot;CodiFamilia;CodiMagatzem".
            KeyFieldNames = new List<string>() { "CodiEmpresa", "CodiArticle", "CodiNumSerieLot", "CodiFamilia", "CodiMagatzem" };

            if (sessioInfoService == null) throw new ArgumentNullException("SessioInfoService not ijected");
            var sesion = sessioInfoService?.GetSessio();
            // Construction also fails when there is no current session; its company code later
            // fills the fallback combo items.
            if (sesion == null)
            {
                throw new Exception("SessioInfoService not ijected");
            }
            SessioDto = sesion;
            // Empty placeholders keep every nested filter member non-null until InitFilterAsync
            // swaps in real values.
            Filter = new LlistatInventariTabularFilter()
            {
                Magatzem = new MagatzemMinimalRes(),
                FamiliaIni = new FamiliaMinimalRes(),
                FamiliaFi = new FamiliaMinimalRes(),
                ArticleIni = new ArticleMinimalRes(),
                ArticleFi = new ArticleMinimalRes(),
            };
            OpcioImpresioSel = TipusImpresioEnum.Llistat;
            // Starts empty, so GetIsImprimirModelButtonEnabled is false until rows are selected.
            SelArticles = new List<ObtenirLlistatInventariAgrupatArticlesTabularRes>();
        }
        #endregion
        #region Properties
        private IStringLocalizer<ArticlesTranslation> _trad { get; set; }
        private ILlistatInventariDetallatSerieLotFacade _facade { get; set; }
        private IAdsToastService _toastService { get; set; }
        public event Action? OnStateChanged;
        public EntityInstantFeedbackSource DataSource { get; set; }
        public List<MagatzemMinimalRes> MagatzemsDataSource { get; private set; }
        public List<FamiliaMinimalRes> FamiliesDataSource { get; private set; }
        public List<TipusInventariTypeWrapper> TipusInventarisDataSource { get; private set; }
        public IEnumerable<ArticleMinimalRes> ArticlesDataSource { get; private set; }
        /// <summary>
        /// Builds a new two-item array on every read.
        /// </summary>
        public IList<TipusImpresioEnum> OpcionsImpresio => new TipusImpresioEnum[]{ TipusImpresioEnum.Llistat,TipusImpresioEnum.Model1 }; 
        public LlistatInventariTabularFilter Filter { get; set; }
        public IReadOnlyList<object> SelArticles { get; set; }
        private MyApp.Application.Features.SessioFeatures.Projections.SessioDto SessioDto { get; set; }
        public IList<EstatFilterInterval> EstatFilterIntervals { get; set; }
        public DevExpress.Blazor.IGrid GridRef { get; set; }
        public IReadOnlyList<string> KeyFieldNames { get; set; }
        #endregion
        #region Methods
        public async Task InitFilterAsync()
        {
            MagatzemsDataSource = await _facade.MagatzemCmbDataAsync();
            // Each empty list gets a fallback item with the session's company. For example,
            // families A, B, C give FamiliaIni A and FamiliaFi C.
            var primerMag = MagatzemsDataSource.Any() ? MagatzemsDataSource.First() : new MagatzemMinimalRes { CodiEmpresa = SessioDto.CodiEmpresa, CodiMagatzem=1, NomMagatzem="Magatzem 1"  };
            FamiliesDataSource = await _facade.FamiliaCmbDataAsync();
            var primeraFami = FamiliesDataSource.Any() ? FamiliesDataSource.First() : new FamiliaMinimalRes { CodiEmpresa = SessioDto.CodiEmpresa, CodiFamilia ="0", NomFamilia = "Selecciona família" };
            var ultimaFami = FamiliesDataSource.Any() ? FamiliesDataSource.Last() : new FamiliaMinimalRes { CodiEmpresa = SessioDto.CodiEmpresa, CodiFamilia = "0", NomFamilia = "Selecciona família" };
            // Articles depend on the family range, so they are fetched only after the families.
            ArticlesDataSource = await _facade.ArticleCmbDataAsync(primeraFami.CodiFamilia, ultimaFami.CodiFamilia);
            var primerArtic = ArticlesDataSource.Any() ? ArticlesDataSource.First() : new ArticleMinimalRes { CodiEmpresa = SessioDto.CodiEmpresa, CodiArticle = "0", NomArticle = "Selecciona article" };
            var ultimArtic = ArticlesDataSource.Any() ? ArticlesDataSource.Last() : new ArticleMinimalRes { CodiEmpresa = SessioDto.CodiEmpresa, CodiArticle = "0", NomArticle = "Selecciona article" };
            // Enum.GetValues orders by underlying value, and each display text is the localized
            // Display name.
            TipusInventarisDataSource = Enum.GetValues(typeof(TipusInventariEnum))
            .OfType<TipusInventariEnum>() // Filtra solo los valores que son de tipo TipusInventariEnum
            .Select(t => new TipusInventariTypeWrapper
            {
                Type = t,
                DisplayText = BuscarTrad(t.GetAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>().Name ?? string.Empty),
            })
            .ToList();
            // The whole filter is replaced, so fields not set here (for example
            // VeureExistenciaZero and DataFi) take the new object's defaults. TipusInventari
            // becomes the lowest-valued type.
            Filter = new LlistatInventariTabularFilter()
            {
                Magatzem = primerMag,
                FamiliaIni = primeraFami,
                FamiliaFi = ultimaFami,
                ArticleIni = primerArtic,
                ArticleFi = ultimArtic,
                TipusInventari = TipusInventarisDataSource.First()
            };
        }
        /// <summary>
        /// Sets all three flags at once; callers pass the current value for each flag they mean to
        /// keep.
        /// </summary>
        private void SetUIFlags(bool isLoadingGrid,
                                bool isMostrarReportValidationPopupVisible,
                                bool isReportPopupVisible)
        {
            this.IsLoadingGrid = isLoadingGrid;
            this.IsMostrarReportValidationPopupVisible = isMostrarReportValidationPopupVisible;
            this.IsReportPopupVisible = isReportPopupVisible;
        }
        public async Task InitGridAsync()
        {
            // Turns the loading flag on while keeping both popup flags.
            SetUIFlags(true, IsMostrarReportValidationPopupVisible, IsReportPopupVisible);
            try
            {
                // Missing filter values become wide bounds: warehouse -1, families "." to "ZZZ"
                // and articles "." to "ZZZZZZZZZZZZZZZ".
                var codiMagatzem = Filter.Magatzem != null ? Filter.Magatzem.CodiMagatzem : -1;
                var codiFamiliaIni = Filter.FamiliaIni != null ? Filter.FamiliaIni.CodiFamilia : ".";
                var codiFamiliaFi = Filter.FamiliaFi != null ? Filter.FamiliaFi.CodiFamilia : "ZZZ";
                var codiArticleIni = Filter.ArticleIni != null ? Filter.ArticleIni.CodiArticle : ".";
                var codiArticleFi = Filter.ArticleFi != null ? Filter.ArticleFi.CodiArticle : "ZZZZZZZZZZZZZZZ";
                var result = await this._facade.LoadDataSourceAsync(codiMagatzem, codiFamiliaIni, codiFamiliaFi, codiArticleIni, codiArticleFi, Filter.VeureExistenciaZero, Filter.CodiTipusInventari, Filter.DataFi );
                // A failed load shows its message and leaves the grid with no rows.
                if (!result.Succeeded)
                    _toastService.ShowToast(result.Messages.FirstOrDefault() ?? string.Empty, AdsToastLevel.Error);
                var data = result.Data;
                // The source being replaced is released first.
                this.DataSource?.Dispose();
                // The lambda captures this call's result, and the composite key comes from
                // KeyFieldNames.
                this.DataSource = new EntityInstantFeedbackSource(e => {
                    e.KeyExpression = String.Join(";", KeyFieldNames);
                    e.QueryableSource = data;
                });
                // Rows are grouped by family only when a grid reference is attached.
                this.GridRef?.GroupBy("CodiFamilia");
            }
            finally
            {
                // The loading flag goes off even when the load throws.
                SetUIFlags(false, IsMostrarReportValidationPopupVisible, IsReportPopupVisible);
            }
            // Raised only after a load that did not throw; an exception passes through the finally
            // block and skips this notification.
            OnStateChanged?.Invoke();
        }

        public bool GetIsDataFiEnabled()
        {
            // With no filter, the end-date field is disabled; otherwise it is enabled only for the
            // InventariDataFi type.
            if(Filter==null) return false;
            return Filter.CodiTipusInventari == TipusInventariEnum.InventariDataFi;
        } 
        public bool GetIsImprimirModelButtonEnabled()
        {
            // True once at least one article row is selected.
            return SelArticles.Any();
        }  
        public bool IsLoadingGrid { get; set; }
        public async Task OnTancarReportAsync()
        {
            // Hides the report popup and keeps the other flags.
            SetUIFlags(IsLoadingGrid, IsMostrarReportValidationPopupVisible, false);
            await Task.CompletedTask;
        }
        public string BuscarTrad(string trad)
        {
            // IStringLocalizer returns the key itself when no translation exists.
            return _trad[trad];
        }
        public async Task MostrarReportValidationPopupAsync()
        {
            // First step of printing: show the validation popup.
            SetUIFlags(IsLoadingGrid, true, IsReportPopupVisible);
            await Task.CompletedTask;
        }
        public async Task OnAcceptMostrarReportAsync()
        {
            // Accepting swaps the validation popup for the report popup.
            SetUIFlags(IsLoadingGrid, false, true);
            await Task.CompletedTask;
        }
        public async Task OnRejectMostrarReportAsync()
        {
            // Rejecting just closes the validation popup.
            SetUIFlags(IsLoadingGrid, false, IsReportPopupVisible);
            await Task.CompletedTask;
        }
        public async Task OnSelectedFamiliaIniEventHandlerAsync(FamiliaMinimalRes familia)
        {
            // A null selection is ignored. The chosen articles are not reset, so they may fall
            // outside the new family range.
            if(familia!=null)
            {
                Filter.FamiliaIni = familia;
                ArticlesDataSource = await _facade.ArticleCmbDataAsync(Filter.FamiliaIni.CodiFamilia, Filter.FamiliaFi.CodiFamilia);
            }
        }
        public async Task OnSelectedFamiliaFiEventHandlerAsync(FamiliaMinimalRes familia)
        {
            if (familia != null)
            {
                Filter.FamiliaFi = familia;
                ArticlesDataSource = await _facade.ArticleCmbDataAsync(Filter.FamiliaIni.CodiFamilia, Filter.FamiliaFi.CodiFamilia);
            }
        }
        public async Task OnDropDownMagatzemVisibleChangedAsync(bool value)
        {
            // The list is refetched only when the drop-down opens, not when it closes.
            if(value)
            {
                MagatzemsDataSource = await _facade.MagatzemCmbDataAsync();
            }
        }  
        public async Task OnDropDownFamiliaVisibleChangedAsync(bool value)
        {
            if(value)
            {
                FamiliesDataSource = await _facade.FamiliaCmbDataAsync();
            }
        }
        public async Task OnDropDownArticleVisibleChangedAsync(bool value)
        {
            if (value)
            {
                // Uses both family bounds, so the article list matches the current range.
                ArticlesDataSource = await _facade.ArticleCmbDataAsync(Filter.FamiliaIni.CodiFamilia, Filter.FamiliaFi.CodiFamilia);
            }
        }
        public bool IsMostrarReportValidationPopupVisible { get; set; }
        public bool IsReportPopupVisible { get; set; }
        public TipusImpresioEnum OpcioImpresioSel { get; set; }
        #endregion
        #region Dispose pattern

        /// <summary>
        /// Dispose releases the grid's data source; it only runs once.
        /// </summary>
        private bool _disposed = false;


        ~LlistatInventariDetallatSerieLotController()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // The data source is released only on an explicit Dispose; the finalizer path just
                // sets the flag.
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
            // After an explicit dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }

}
