/*
 * Code-behind for a Blazor component that edits an inventory filter held in Filtre, with series
 * and lot selections, and validates its date range. Changing the series, the lot or either date
 * calls OnDataModified, which sets FiltreIsValid back to true. Before that, the date handlers
 * shift the other bound so the range stays in order. CheckFormIsValid is where FiltreIsValid can
 * become false, and it leaves a localized message in ErrorMessage.
 */
using AutoMapper;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.BlazorServer.Abstractions;

namespace MyApp.Articles.StdGridPlugin.Components;

public partial class LlistatInventariDetallatSerieLot:IBaseComponent
{
    [Inject]
    protected IStringLocalizer<LlistatInventariDetallatSerieLot> Loc{ get; set; } = default!;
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
    protected bool FiltreIsValid { get; set; } = true;
    protected string ErrorMessage { get; set; } = string.Empty;
    [Inject]
    protected NotificationService NotificationService { get; set; } = default!;

    private string? ReportParams { get; set; }

    protected override void OnParametersSet()
    {
        base.OnParametersSet();
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();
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

    private void DataModified()
    {
    }

    /// <summary>
    /// A new series selection only marks the filter as valid again; the selected item is not stored
    /// here.
    /// </summary>
    private void CbSeriesOnSelectedItemChanged(MyAppExt.Db.Models.SerieInventari? selectedItem)
    {
        OnDataModified();
    }

    /// <summary>
    /// A lot selection is handled the same way as a series selection: it only resets FiltreIsValid.
    /// </summary>
    private void CbLotsOnSelectedItemChanged(MyAppExt.Db.Models.LotInventari? selectedItem)
    {
        OnDataModified();
    }

    /// <summary>
    /// Uses the dates already held in Filtre. With from at 12 May and to at 3 May, to moves up to
    /// 12 May. If either date is null, nothing changes.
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
    /// When both dates are set, an earlier to date pulls the from date back to it, so the range is
    /// no longer inverted.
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

    private async Task<bool> CheckFormIsValid()
    {
        var isValid = true;

        // Each failing check replaces ErrorMessage, so the range message wins over the empty-date
        // message only when both dates exist.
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

        // The method is async but awaits nothing, so the result comes back in an already completed
        // task.
        FiltreIsValid = isValid;
        return isValid;
    }

    private bool ValidObjSelector(object? obj)
    {
        return true;
    }


}
