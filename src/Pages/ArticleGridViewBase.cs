using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Localization;

namespace MyApp.Articles.StdGridPlugin.Pages;

/// <summary>
/// Classe base per Pàgina d'exemple per plugin
/// </summary>
public class ArticleGridViewBase : ComponentBase
{
    #region Injects base

    /// <summary>
    /// Injecció de traducions de pàgina
    /// </summary>
    [Inject] public IStringLocalizer<ArticleGridViewBase> AppTrad { get; set; } = null!;

    /// <summary>
    /// Navegació d'URL
    /// </summary>
    [Inject] public NavigationManager NavigationManager { get; set; } = null!;

    #endregion Injects base
    /// <summary>
    /// Changing R forces the component to re-render even when nothing else changes.
    /// </summary>
    [Parameter]
    public int R { get; set; } //Paràmetre per obligar a redibuixar
    public bool Skeleton = false;
    public bool ReloadSettings = false;

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        // mira si ha de recarregar settings
        var uri = NavigationManager.ToAbsoluteUri(NavigationManager.Uri);

        // The reloadSettings query value is read once, at initialization. A missing key leaves
        // ReloadSettings false.
        if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("reloadSettings", out var _reloadSettings))
        {
            // Only "true" or "false", in any case, is read; any other text leaves ReloadSettings
            // false.
            bool.TryParse((string?)_reloadSettings, out ReloadSettings);
        }
    }

    protected override Task OnParametersSetAsync()
    {
        // s'executa després de fer el binding dels paràmetres amb [Parameter]
        return base.OnParametersSetAsync();
    }
}
