/*
 * Feeds the listing returned as ObtenirLlistatInventariAgrupatArticlesTabularRes rows. It supplies
 * the magatzem, familia and article choice lists for its filters, and it sends the chosen filters
 * as one MediatR request. Every call takes the company code from the current session, so callers
 * never pass it. The three choice lists come from injected query services, while the listing
 * itself goes through the mediator. The article list takes a familia range as input, so it depends
 * on the familia bounds chosen.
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

public class LlistatInventariAgrupatArticlesFacade : BaseFacade, ILlistatInventariAgrupatArticlesFacade
{
  #region Injected services
  /// <summary>
  /// Set once in the constructor; the listing request is its only use here.
  /// </summary>
  private IMediator _mediator { get; set; }
  private IObtenirMagatzemsSvc _obtenirMagatzemsSvc { get; set; }
  private IObtenirFamiliesSvc _obtenirFamiliesSvc { get; set; }
  private IObtenirArticlesSvc _obtenirArticlesSvc { get; set; }

  public LlistatInventariAgrupatArticlesFacade(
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

    // The three query services are checked in the same way as the mediator, so a missing
    // registration fails at construction rather than on first use.
    _obtenirMagatzemsSvc = obtenirMagatzemsSvc ?? throw new ArgumentNullException("MagatzemsSvc not injected!");
    _obtenirFamiliesSvc = obtenirFamiliesSvc ?? throw new ArgumentNullException("FamiliesSvc not injected!");
    _obtenirArticlesSvc = obtenirArticlesSvc ?? throw new ArgumentNullException("ArticlesSvc not injected!");
  }

  #endregion
  #region Load Data Sources

  /// <summary>
  /// Copies the filters into the request unchanged. The Ini/Fi pairs are not checked here for order
  /// or emptiness. codiMagatzem is sent as chosen, including the -1 and 0 entries that
  /// MagatzemCmbDataAsync adds.
  /// </summary>
  public async Task<Result<IQueryable<ObtenirLlistatInventariAgrupatArticlesTabularRes>>> LoadDataSourceAsync(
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
    var request = new ObtenirLlistatInventariAgrupatArticlesTabularReq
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
    Result<IQueryable<ObtenirLlistatInventariAgrupatArticlesTabularRes>> result = await _mediator.Send(request);

    return result;
  }

  /// <summary>
  /// Builds the magatzem choice list. Two fixed entries with codes -1 and 0 always come first,
  /// followed by the company's own entries in the order the service returns them. For example, a
  /// company with three magatzems gets a list of five items, with -1 and 0 at the top.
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

    // AddRange throws ArgumentNullException if the service returns null, so that case surfaces as
    // an exception rather than a shorter list.
    List<MagatzemMinimalRes> llistaMagatzemsExistents =
        await _obtenirMagatzemsSvc
            .GetMagatzemsPerEmpresaAsync(sessioDto.CodiEmpresa);

    result.AddRange(llistaMagatzemsExistents);

    return result;
  }

  /// <summary>
  /// The familia list is passed through as the service returns it, with no extra entries added.
  /// </summary>
  public async Task<List<FamiliaMinimalRes>> FamiliaCmbDataAsync()
    => await _obtenirFamiliesSvc
            .GetFamiliesPerEmpresaAsync(sessioDto.CodiEmpresa);

  /// <summary>
  /// Articles are limited to the session's company and to the familia range given. Both bounds go
  /// to the service unchanged.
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
  /// Nothing to release, since the facade holds only injected services.
  /// </summary>
  public void Dispose() { }

}
