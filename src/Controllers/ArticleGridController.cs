/*
 * Backs a DevExpress Blazor grid of articles. InitGridAsync loads a queryable from the facade,
 * wraps it in an EntityInstantFeedbackSource keyed by the entity's primary-key fields, and then
 * raises OnStateChanged so the view can re-render. Add, edit and clone raise OnGuardarEstatPagina
 * and then navigate to the article form route. Deleting takes two steps: EliminarModelAsync stores
 * the row's keys and opens a confirm popup, and OnAcceptEliminarModelAsync deletes through the
 * facade, shows the result and reloads the grid. Row actions read key and Id values through
 * GridRef, so the view has to set it first.
 */
using DevExpress.Blazor;
using DevExpress.Data.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MyApp.Application.Infrastructure.Services;
using MyApp.Articles.StdGridPlugin.Facades;
using MyApp.Articles.StdSharedPlugin.App.Translations;
using MyApp.Articles.StdSharedPlugin.Data.Requests;
using MyApp.Common.Data.Models;
using MyApp.Common.Services;
using MyApp.Common.Wrapper;

namespace MyApp.Articles.StdGridPlugin.Controllers
{
    public class ArticleGridController : IArticleGridController, IDisposable
    {
        #region Dependencies

        private IStringLocalizer<ArticlesTranslation> _trad { get; set; }

        private IArticleGridFacade _facade { get; set; }

        private IAdsToastService _toastService { get; set; }
        
        private NavigationManager _navigationManager { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Starts as null until the first InitGridAsync. Each reload disposes and replaces it, and
        /// Dispose releases it.
        /// </summary>
        public EntityInstantFeedbackSource DataSource { get; set; } = default!;

        /// <summary>
        /// Set by EliminarModelAsync and read by DeleteItemAsync. It keeps its value across popup
        /// openings until EliminarModelAsync overwrites it.
        /// </summary>
        public ArticlePkeysReq? ArticlePkeysReq { get; set; }

        public IGrid? GridRef { get; set; }

        /// <summary>
        /// Filled once in the constructor and joined with ";" to form the feedback source's key
        /// expression. For example, names A and B give "A;B".
        /// </summary>
        public IReadOnlyList<string?> KeyFieldNames { get; set; }

        public bool IsLoadingGrid { get; set; } = false;

        /// <summary>
        /// Drives the delete confirmation popup. EliminarModelAsync sets it to true;
        /// DeleteItemAsync and OnRejectEliminarModelAsync set it to false.
        /// </summary>
        public bool MostrarEliminarModelPopupVisible { get; set; } = false;

        #endregion

        #region Events 

        public event Action? OnStateChanged;

        /// <summary>
        /// Raised before each navigation to the form, so subscribers can capture page state before
        /// the page changes.
        /// </summary>
        public event Action? OnGuardarEstatPagina;

        #endregion
        
        #region Constructor

        public ArticleGridController(
            IArticleGridFacade facade,
            IStringLocalizer<ArticlesTranslation> trad,
            IAdsToastService toastService,
            IEntityPkeysSvc entityPkeysSvc,
            NavigationManager navigationManager)
        {
            this._facade = facade ?? throw new ArgumentNullException("Facade not ijected");
            this._trad = trad ?? throw new ArgumentNullException("Trad not ijected");
            this._toastService = toastService ?? throw new ArgumentNullException("ToastService not ijected");
            this._navigationManager = navigationManager ?? throw new ArgumentNullException("NavigationManager not ijected");

            // This service is checked separately because it is used here and not stored.
            if (entityPkeysSvc is null) throw new ArgumentNullException("EntityPkeysSvc not ijected");
            KeyFieldNames = entityPkeysSvc.GetEntityPkeys("Article");
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Callers pass the current value for the flag they leave unchanged, so every call writes
        /// both flags together.
        /// </summary>
        private void SetUIFlags(bool isLoadingGrid, bool mostrarEliminarModelPopupVisible)
        {
            this.IsLoadingGrid = isLoadingGrid;
            this.MostrarEliminarModelPopupVisible = mostrarEliminarModelPopupVisible;
        }

        #endregion

        #region Public methods

        public async Task InitGridAsync()
        {
            this.SetUIFlags(true, this.MostrarEliminarModelPopupVisible);

            try
            {
                var _data = await _facade
                    .LoadDataSourceAsync();

                // A failed load shows its message and leaves the grid with no rows.
                if (!_data.Succeeded)
                    this._toastService.ShowToast(_data.Messages.FirstOrDefault() ?? string.Empty, AdsToastLevel.Error);

                var data = _data.Data;

                // The source being replaced is released first.
                DataSource?.Dispose();
                DataSource = new EntityInstantFeedbackSource(options =>
                {
                    options.KeyExpression = string.Join(";", KeyFieldNames);
                    options.QueryableSource = data;
                });
            }
            finally
            {
                // The loading flag goes off even when the load throws.
                this.SetUIFlags(false, this.MostrarEliminarModelPopupVisible);
            }

            // This sits outside the try block, so it does not run when the load throws. The
            // exception reaches the caller after the loading flag has been reset.
            this.OnStateChanged?.Invoke();
        }

        /// <summary>
        /// This check and the three after it return true with no condition, so every row action is
        /// allowed.
        /// </summary>
        public bool CanAltaRecord()
        {
            return true;
        }

        public bool CanModificarRecord()
        {
            return true;
        }

        public bool CanEliminarRecord()
        {
            return true;
        }

        public bool CanClonarRecord()
        {
            return true;
        }

        /// <summary>
        /// Reads the grid's own KeyFieldNames, not this class's list, and returns the values in
        /// that order. For example, two key fields give [value1, value2]. With no GridRef it
        /// returns an empty array.
        /// </summary>
        private object[] GetPkeyValues(object model)
        {
            var pkeys = Array.Empty<object>();
            if (GridRef is not null)
            {
                var _pkeys = GridRef.KeyFieldNames;

                foreach (var name in _pkeys)
                {
                    pkeys = pkeys.Append(GridRef.GetDataItemValue(model, name)).ToArray();
                }
            }

            return pkeys;
        }
        
        /// <summary>
        /// Fails with 0 when no row has been chosen, and in that case leaves the popup as it is.
        /// Otherwise it sends the article code to the facade and closes the popup once the call
        /// returns, whether the delete worked or not. It then maps the response to 1 with its first
        /// message on success, or 0 on failure.
        /// </summary>
        private async Task<Result<int>> DeleteItemAsync()
        {
            if (this.ArticlePkeysReq is null)
                return await Result<int>.FailAsync(0, BuscarTrad("No s'ha trobat cap registre."));

            var _response = await _facade.EliminarModelAsync(this.ArticlePkeysReq.CodiArticle);

            this.SetUIFlags(this.IsLoadingGrid, false);

            if (!_response.Succeeded)
                return await Result<int>.FailAsync(0, _response.Messages.FirstOrDefault()!);

            return await Result<int>.SuccessAsync(
                1,
                _response.Messages.FirstOrDefault()!
            );
        }

        /// <summary>
        /// ResultToastModel turns the result into the toast's text and level.
        /// </summary>
        private void DisplayToast(Result<int> result)
        {
            var resultToastModel = new ResultToastModel(result);
            this._toastService.ShowToast(
                resultToastModel.ResultDescription, 
                resultToastModel.AdsToastLevel);
        }

        /// <summary>
        /// Looks the key up in the ArticlesTranslation localizer. IStringLocalizer returns the key
        /// itself when it finds no translation.
        /// </summary>
        public string BuscarTrad(string trad)
        {
            return _trad[trad];
        }

        public async Task AltaModelAsync()
        {
            this.OnGuardarEstatPagina?.Invoke();
            // The form route with no id is the entry for a new record.
            _navigationManager.NavigateTo("/article_form/", forceLoad: false, replace: false);
            await Task.CompletedTask;
        }

        public async Task ModificarModelAsync(object model)
        {
            if (this.GridRef is null)
                return;

            this.OnGuardarEstatPagina?.Invoke();
            // The row must hold a Guid in its "Id" field; the unboxing cast throws for any other
            // type or for null.
            var id = (Guid)this.GridRef.GetDataItemValue(model, "Id");
            _navigationManager.NavigateTo($"/article_form/{id}", forceLoad: false, replace: false);
            await Task.CompletedTask;
        }

        public async Task EliminarModelAsync(object model)
        {
            // The grid's first key value has to be an int and its second a string. The casts or
            // the indexing throw when there are fewer keys or the types differ.
            var pkeys = this.GetPkeyValues(model);

            this.ArticlePkeysReq = new ArticlePkeysReq
            {
                CodiEmpresa = (int)pkeys[0],
                CodiArticle = (string)pkeys[1]
            };

            // Only opens the popup. The delete waits for OnAcceptEliminarModelAsync.
            this.SetUIFlags(this.IsLoadingGrid, mostrarEliminarModelPopupVisible: true);
            await Task.CompletedTask;
        }

        public async Task OnAcceptEliminarModelAsync()
        {
            var result = await DeleteItemAsync();
            this.DisplayToast(result);
            // The grid is reloaded after the toast whether or not the delete succeeded.
            await InitGridAsync();
        }

        public async Task OnRejectEliminarModelAsync()
        {
            this.SetUIFlags(
                this.IsLoadingGrid,
                false);

            await Task.CompletedTask;
        }

        public async Task ClonarModelAsync(object model)
        {
            if (this.GridRef is null)
                return;

            this.OnGuardarEstatPagina?.Invoke();
            var id = (Guid)this.GridRef.GetDataItemValue(model, "Id");
            // The same form route as editing, with the clone=true query flag added.
            _navigationManager.NavigateTo($"/article_form/{id}?clone=true", forceLoad: false, replace: false);
            await Task.CompletedTask;
        }

        #endregion

        #region IDisposable

        private bool _disposed = false;

        ~ArticleGridController()
        {
            Dispose(false);
        }

        /// <summary>
        /// The finalizer path passes false and touches no managed objects. The _disposed flag makes
        /// repeat calls do nothing.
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
            // Releasing has already been done, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
