/*
 * Contract for a report grid controller that works from a LlistatInventariTabularFilter. It
 * exposes the selected articles, the lists that feed the Magatzem, Familia, Article and
 * TipusInventari selectors, and handlers for family picks and dropdown visibility changes.
 */
using MyApp.Articles.StdGridPlugin.Data.Models;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Application.Features.FamiliaFeatures.Projections;
using MyApp.Common.Enums;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Application.Features.ArticleFeatures.Projections;

namespace MyApp.Articles.StdGridPlugin.Controllers;

public interface ILlistatInventariAgrupatArticlesController : IBaseGridController,IBaseReportController {
    Task InitFilterAsync();
    LlistatInventariTabularFilter Filter { get; set; }

    /// <summary>
    /// The selection is held as plain objects, so each caller must cast the entries to the row type
    /// it expects.
    /// </summary>
    IReadOnlyList<object> SelArticles { get; set; }


    List<MagatzemMinimalRes> MagatzemsDataSource { get; }


    List<FamiliaMinimalRes> FamiliesDataSource { get; }


    /// <summary>
    /// Exposed as IEnumerable, matching what the facade's ArticleCmbDataAsync returns.
    /// </summary>
    IEnumerable<ArticleMinimalRes>  ArticlesDataSource { get; }


    List<TipusInventariTypeWrapper> TipusInventarisDataSource { get; }
    bool GetIsDataFiEnabled();

    Task OnSelectedFamiliaIniEventHandlerAsync(FamiliaMinimalRes familia);
    Task OnSelectedFamiliaFiEventHandlerAsync(FamiliaMinimalRes familia);


    /// <summary>
    /// Each visibility handler receives the dropdown's new visible state.
    /// </summary>
    Task OnDropDownMagatzemVisibleChangedAsync(bool value);


    Task OnDropDownFamiliaVisibleChangedAsync(bool value);


    Task OnDropDownArticleVisibleChangedAsync(bool value);
}
