/*
 * Feeds the listing returned as ObtenirLlistatInventariDetallatSerieLotTabularRes rows. It loads
 * the magatzem, familia and article choices for its filters and forwards the selected filters
 * through MediatR. The session's company code is added to every call, so callers never supply it.
 * The choice lists come from three injected query services, and only the listing request uses the
 * mediator. The article choices take a familia range as input, so they follow the familia bounds
 * picked.
 */
using MyApp.Application.Features.ArticleFeatures.Services;
using MyApp.Application.Features.FamiliaFeatures.Services;
using MyApp.Application.Features.FamiliaFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Services;
using MyApp.Application.Infrastructure.Auth;
using MyApp.Articles.StdGridPlugin.Data.Requests;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;
using MyApp.Facade.UI;
using MediatR;
using Microsoft.AspNetCore.Http;
using System.Linq;
using MyApp.Articles.StdSharedPlugin.Data.Responses;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Application.Features.ArticleFeatures.Projections;

namespace MyApp.Articles.StdGridPlugin.Facades;

public class LlistatInventariDetallatSerieLotFacade : BaseFacade, ILlistatInventariDetallatSerieLotFacade
{
  #region Injected services
  /// <summary>
  /// Assigned once in the constructor and used only by the listing request.
  /// </summary>
  private IMediator _mediator { get; set; }
  private IObtenirMagatzemsSvc _obtenirMagatzemsSvc { get; set; }
  private IObtenirFamiliesSvc _obtenirFamiliesSvc { get; set; }
  private IObtenirArticlesSvc _obtenirArticlesSvc { get; set; }

  public LlistatInventariDetallatSerieLotFacade(
        IMediator mediator
      , IServiceProvider provider
      , IHttpContextAccessor ctxAccessor
      , ISessioInfoService sessioInfoService
      , IObtenirMagatzemsSvc obtenirMagatzemsSvc
      , IObtenirFamiliesSvc obtenirFamiliesSvc
      , IObtenirArticlesSvc obtenirArticlesSvc
      ) : base(provider, ctxAccessor, sessioInfoService)
  {
    _mediator = mediator ?? throw new ArgumentNullException("Mediator not injected!");
    if (provider == null) throw new ArgumentNullException("ServiceProvider not injected!");
    if (ctxAccessor == null) throw new ArgumentNullException("HttpContextAccessor not injected!");
    if (sessioInfoService == null) throw new ArgumentNullException("SessioInfoService not injected!");

    // The query services are checked at construction, so an unregistered service stops the facade
    // from being built instead of failing on a later call.
    _obtenirMagatzemsSvc = obtenirMagatzemsSvc ?? throw new ArgumentNullException("MagatzemsSvc not injected!");
    _obtenirFamiliesSvc = obtenirFamiliesSvc ?? throw new ArgumentNullException("FamiliesSvc not injected!");
    _obtenirArticlesSvc = obtenirArticlesSvc ?? throw new ArgumentNullException("ArticlesSvc not injected!");
  }

  #endregion
  #region Load Data Sources

  /// <summary>
  /// Places every filter into the request exactly as received. No check is made that an Ini bound
  /// precedes its Fi bound, or that any bound is non-empty. The -1 and 0 codes offered by
  /// MagatzemCmbDataAsync are forwarded like any real code.
  /// </summary>
  public async Task<Result<IQueryable<ObtenirLlistatInventariDetallatSerieLotTabularRes>>> LoadDataSourceAsync(
    int codiMagatzem
  , string codiFamiliaIni
  , string codiFamiliaFi
  , string codiArticleIni
  , string codiArticleFi
  , bool veureExistenciaZero
  , TipusInventariEnum codiTipusInventari
  , DateTime dataFi
  )
  {
    var request = new ObtenirLlistatInventariDetallatSerieLotTabularReq
    {
        CodiEmpresa = sessioDto.CodiEmpresa
      , CodiMagatzem = codiMagatzem
      , CodiFamiliaIni = codiFamiliaIni
      , CodiFamiliaFi = codiFamiliaFi
      , CodiArticleIni = codiArticleIni
      , CodiArticleFi = codiArticleFi
      , VeureExistenciaZero = veureExistenciaZero
      , CodiTipusInventari = codiTipusInventari
      , DataFi = dataFi
    };
    // The whole Result is returned, so a failure reaches the caller with its message.
    Result<IQueryable<ObtenirLlistatInventariDetallatSerieLotTabularRes>> result = await _mediator.Send(request);

    return result;
  }

  /// <summary>
  /// Returns the two fixed entries, codes -1 and 0, followed by the company's magatzems in service
  /// order. For instance, two real magatzems yield four entries, of which the first two are the
  /// fixed ones.
  /// </summary>
  public async Task<List<MagatzemMinimalRes>> MagatzemCmbDataAsync()
  {
    List<MagatzemMinimalRes> result = new()
    {
      new()
      {
          CodiEmpresa = sessioDto.CodiEmpresa,
          CodiMagatzem = -1,
          NomMagatzem = "Tots els Magatzems Detallats "
      },
      new()
      {
          CodiEmpresa = sessioDto.CodiEmpresa,
          CodiMagatzem = 0,
          NomMagatzem = "Tots els Magatzems Agrupats "
      }
    };

    // If the service yields null, the AddRange below throws ArgumentNullException instead of
    // returning only the two fixed entries.
    List<MagatzemMinimalRes> llistaMagatzemsExistents =
        await _obtenirMagatzemsSvc
            .GetMagatzemsPerEmpresaAsync(sessioDto.CodiEmpresa);

    result.AddRange(llistaMagatzemsExistents);

    return result;
  }

  /// <summary>
  /// Returns the company's familia list exactly as the service provides it.
  /// </summary>
  public async Task<List<FamiliaMinimalRes>> FamiliaCmbDataAsync()
    => await _obtenirFamiliesSvc
            .GetFamiliesPerEmpresaAsync(sessioDto.CodiEmpresa);

  /// <summary>
  /// Asks the service for the company's articles within the given familia bounds, which are passed
  /// through untouched.
  /// </summary>
  public async Task<IEnumerable<ArticleMinimalRes>> ArticleCmbDataAsync(
      string codiFamiliaIni
    , string codiFamiliaFi
  )
    => await _obtenirArticlesSvc
          .GetArticlesEntreFamiliesMinimalAsync(
              sessioDto.CodiEmpresa
            , codiFamiliaIni
            , codiFamiliaFi);

  #endregion

  /// <summary>
  /// Has nothing to free, because the facade only holds injected services.
  /// </summary>
  public void Dispose() { }

}
