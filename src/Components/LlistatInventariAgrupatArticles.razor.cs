/*
 * Code-behind for a Blazor component that edits an inventory filter held in Filtre and checks its
 * date range. The two date handlers keep the from and to dates in order by moving the other bound
 * to match. They then call OnDataModified, which sets FiltreIsValid back to true. CheckFormIsValid
 * is the only step that can set it to false, and it also leaves a localized text in ErrorMessage.
 */
using AutoMapper;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.BlazorServer.Abstractions;

namespace MyApp.Articles.StdGridPlugin.Components;

public partial class LlistatInventariAgrupatArticles:IBaseComponent
{
    [Inject]
    protected IStringLocalizer<LlistatInventariAgrupatArticles> Loc{ get; set; } = default!;
    [Inject]
    protected IMapper AutoMapper { get; set; } = default!;
    [Inject]
    protected ILoggerFactory LoggerFactory { get; set; } = default!;
    [Inject]
    protected NavigationManager NavManager { get; set; } = default!;
    [Inject]
    protected CurrentUserInfoService CurrentUserInfoService { get; set; } = default!;
    [Inject]
    protected ApiHttp ApiHttp { get; set; } = default!;

    protected FiltreInventari Filtre { get; set; } = new();
    /// <summary>
    /// Stays true until CheckFormIsValid finds a problem, and any date change sets it back to true.
    /// </summary>
    protected bool FiltreIsValid { get; set; } = true;
    protected string ErrorMessage { get; set; } = string.Empty;

    protected override void OnParametersSet()
    {
        base.OnParametersSet();
    }

    private async void CbSeccionsOnValueChanged(object? obj)
    {
    }

    private async void CbProveidorsOnValueChanged(object? obj)
    {
    }

    private async void CbCategoriesOnValueChanged(object? obj)
    {
    }

    private async void CbEmpaquetatsOnValueChanged(object? args)
    {
    }
    private async void CbArticlesOnValueChanged(object? obj)
    {
    }

    /// <summary>
    /// Reads both dates from Filtre rather than from the argument. If from is set to 10 March while
    /// to is 5 March, to becomes 10 March. If either date is null, the lifted comparison is false
    /// and nothing moves.
    /// </summary>
    private void CbFromDataInventariOnDateChanged(DateTime? date)
    {
        if (Filtre.DataInventariHasta < Filtre.DataInventariDesde)
        {
            this.Filtre.DataInventariHasta = Filtre.DataInventariDesde;
        }
        OnDataModified();
    }
    /// <summary>
    /// Works like the from handler in the other direction: a to date earlier than the from date
    /// pulls the from date down to match it.
    /// </summary>
    private void CbToDataInventariOnDateChanged(DateTime? obj)
    {
        if (Filtre.DataInventariHasta < Filtre.DataInventariDesde)
        {
            this.Filtre.DataInventariDesde = Filtre.DataInventariHasta;
        }
        OnDataModified();
    }

    private void OnDataModified()
    {
        FiltreIsValid = true;
    }

    private Task<bool> CheckFormIsValid()
    {
        var isValid = true;

        // Each failing check overwrites ErrorMessage, so only the text of the last failing check
        // remains. If from is set and to is null, the range comparison is false, so the empty-date
        // message stays.
        if (Filtre.DataInventariDesde == null)
        {
            ErrorMessage = Loc["FilterDateCannotBeEmpty"];
            isValid = false;
        }
        if (Filtre.DataInventariHasta == null)
        {
            ErrorMessage = Loc["FilterDateCannotBeEmpty"];
            isValid = false;
        }
        if (Filtre.DataInventariDesde.HasValue)
        {
            if (Filtre.DataInventariDesde > Filtre.DataInventariHasta ||
                Filtre.DataInventariHasta < Filtre.DataInventariDesde)
            {
                ErrorMessage = Loc["FilterDateRangeIsNotValid"];
                isValid = false;
            }
        }

        // The result is both stored and returned, so later reads of FiltreIsValid match this
        // check.
        FiltreIsValid = isValid;
        return Task.FromResult(isValid);
    }

    private bool ValidObjSelector(object? obj)
    {
        return true;
    }


}
