/*
 * Supplies the report's rows, filtered by codiMagatzem, the Ini and Fi family and article bounds,
 * veureExistenciaZero, the inventory type and dataFi. It also supplies the lists that fill the
 * controller's selector dropdowns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MyApp.Articles.StdGridPlugin.Commands.Delete;
using MyApp.Articles.StdSharedPlugin.Data.Responses;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Application.Features.FamiliaFeatures.Projections;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;

namespace MyApp.Articles.StdGridPlugin.Facades;

public interface ILlistatInventariDetallatSerieLotFacade {
    /// <summary>
    /// The rows come back as an IQueryable inside a Result, so the caller can add further query
    /// steps before it runs.
    /// </summary>
    public Task<Result<IQueryable<ObtenirLlistatInventariDetallatSerieLotTabularRes>>> LoadDataSourceAsync(int codiMagatzem, string codiFamiliaIni, string codiFamiliaFi, string codiArticleIni, string codiArticleFi, bool veureExistenciaZero, TipusInventariEnum codiTipusInventari, DateTime dataFi);



    Task<List<MagatzemMinimalRes>> MagatzemCmbDataAsync();


    Task<List<FamiliaMinimalRes>> FamiliaCmbDataAsync();


    /// <summary>
    /// Takes the family range bounds, so the article options depend on the families chosen.
    /// </summary>
    Task<IEnumerable<ArticleMinimalRes>> ArticleCmbDataAsync(string codiFamiliaIni, string codiFamiliaFi);
}
