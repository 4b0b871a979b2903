using MyApp.Articles.StdGridPlugin.Data.Models;
using MyApp.Articles.StdGridPlugin.Helpers.Ioc;
using MyApp.Articles.StdGridPlugin.Helpers.MappingProfiles;
using DevExpress.Blazor;
using DevExpress.XtraReports.UI;
using Microsoft.Extensions.Localization;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.Articles.StdGridPlugin.Data.Requests;
using MyApp.Articles.StdSharedPlugin.App.Translations;
using MyApp.Articles.StdGridPlugin.Data.Responses;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Articles.StdSharedPlugin.Data.Models;
using MyApp.Application.Features.FamiliaFeatures.Projections;
using MyApp.Application.Features.ConfigFeatures.Requests.Queries;
using MyApp.Application.Features.FamiliaFeatures.Requests.Queries;
using MyApp.Application.Features.MagatzemFeatures.Requests.Queries;
using MyApp.Common.Enums;
using MyApp.Articles.StdGridPlugin.Facades;
using MyApp.Articles.StdGridPlugin.Common.UiHelpers;
using MyApp.BlazorServer.Abstractions.ViewControllers.Grids;
using MyApp.Application.Features.ArticleFeatures.Queries.RequestsQueries;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.LiniaMagatzemFeatures.Projections;
using MyApp.Application.Features.ArticleFeatures.Commons.Dtos;
using MyApp.ReportPlugin.Abstractions.Data.Requests;
using MyApp.Common.Constants;

namespace MyApp.Articles.StdGridPlugin.Controllers;

/// <summary>
/// Screen contract for the grouped inventory listing; it drives both the filter grid and the
/// report.
/// </summary>
public interface ILlistatInventariAgrupatArticlesController : IBaseGridController,IBaseReportController {
    /// <summary>
    /// Fills the filter with its starting values; call it before binding any of the data sources.
    /// </summary>
    Task InitFilterAsync();
    LlistatInventariTabularFilter Filter { get; set; }

    /// <summary>
    /// Typed as object because the grid selection provides an untyped list.
    /// </summary>
    IReadOnlyList<object> SelArticles { get; set; }


    List<MagatzemMinimalRes> MagatzemsDataSource { get; }


    List<FamiliaMinimalRes> FamiliesDataSource { get; }


    IEnumerable<ArticleMinimalRes>  ArticlesDataSource { get; }


    List<TipusInventariTypeWrapper> TipusInventarisDataSource { get; }
    /// <summary>
    /// Reports whether the end-date editor should be editable for the current filter.
    /// </summary>
    bool GetIsDataFiEnabled();

    /// <summary>
    /// Selecting the first or last family bounds the family range that the article list depends on.
    /// </summary>
    Task OnSelectedFamiliaIniEventHandlerAsync(FamiliaMinimalRes familia);
    Task OnSelectedFamiliaFiEventHandlerAsync(FamiliaMinimalRes familia);


    /// <summary>
    /// The dropdown visibility handlers let data load lazily when a list is opened.
    /// </summary>
    Task OnDropDownMagatzemVisibleChangedAsync(bool value);


    Task OnDropDownFamiliaVisibleChangedAsync(bool value);


    Task OnDropDownArticleVisibleChangedAsync(bool value);
}
