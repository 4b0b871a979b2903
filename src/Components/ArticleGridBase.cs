/*
 * Base for a Blazor grid page that keeps the grid's filter and page index in an injected page
 * state across visits. It subscribes to two controller events when initialized. On every parameter
 * set with ReloadSettings on, it restores the saved values into its own properties. After the
 * first render it initializes the grid and applies the restored filter. When the controller raises
 * OnGuardarEstatPagina, it copies the grid's live filter and page index back into the page state.
 */
using Microsoft.AspNetCore.Components;
using MyApp.Articles.StdGridPlugin.Controllers;
using DevExpress.Data.Filtering;
using MyApp.Articles.StdSharedPlugin.State;

namespace MyApp.Articles.StdGridPlugin.Components
{
    public class ArticleGridBase : ComponentBase, IDisposable
    {
        [Inject]
        public IArticleGridController Controller { get; set; }
        [Inject] public IArticleGridPageState PageStatus { get; set; }


        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            if (Controller != null)
            {

                // Re-renders whenever the controller reports a change; both handlers are removed
                // again in Dispose.
                Controller.OnStateChanged += StateHasChanged;
                Controller.OnGuardarEstatPagina += GuardarEstatPagina;
            }
        }
        [Parameter]
        public bool ReloadSettings { get; set; }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            if (ReloadSettings && PageStatus != null)
            {
                // A null filter or a page index of 0 counts as nothing saved, so the current
                // property values stay.
                if (PageStatus.GridFilter != null)
                    GridCriteriaOperator = PageStatus.GridFilter;
                if (PageStatus.GridPageIndex != 0)
                    GridPageIndex = PageStatus.GridPageIndex;
            }

        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            // Parameters are set before the first render, so the grid receives any filter restored
            // above.
            if (!firstRender || Controller == null) return;
            await Controller.InitGridAsync();
            if (Controller.GridRef != null)
            {
                Controller.GridRef.SetFilterCriteria(this.GridCriteriaOperator);
            }
        }
        #region Properties
        public CriteriaOperator GridCriteriaOperator { get; set; } 
        public int GridPageIndex { get; set; }
        #endregion
        #region Methods
        private void GuardarEstatPagina()
        {
            // Nothing is saved unless the grid reference exists, so a save requested before the
            // grid renders is ignored.
            if (PageStatus != null && Controller != null && Controller.GridRef != null)
            {
                PageStatus.GridFilter = Controller.GridRef.GetFilterCriteria();
                PageStatus.GridPageIndex = Controller.GridRef.PageIndex;
            }
        }
        #endregion

        #region Dispose pattern
        private bool _disposed = false;


        ~ArticleGridBase()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing; the finalizer path (disposing false) skips
            // the unsubscribe.
            if (!_disposed)
            {
                if (disposing && Controller != null)
                {

                    Controller.OnStateChanged -= StateHasChanged;
                    Controller.OnGuardarEstatPagina -= GuardarEstatPagina;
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
