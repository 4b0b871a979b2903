/*
 * Serves the article grid. Each call builds a MediatR request stamped with the current session's
 * company code, sends it, and returns the Result unchanged. Loading returns the queryable article
 * rows, and deleting sends only the article code to remove. Apart from the injected mediator, the
 * facade keeps no state of its own.
 */
using MyApp.Application.Infrastructure.Auth;
using MyApp.Articles.StdGridPlugin.Data.Requests;
using MyApp.Articles.StdGridPlugin.Data.Responses;
using MyApp.Common.Wrapper;
using MyApp.Facade.UI;
using MediatR;
using Microsoft.AspNetCore.Http;
using System.Linq;

namespace MyApp.Articles.StdGridPlugin.Facades;

public class ArticleGridFacade : BaseFacade, IArticleGridFacade
{
  #region Injected services
  /// <summary>
  /// Set once in the constructor; every request in this class goes through it.
  /// </summary>
  private IMediator _mediator { get; set; }

  public ArticleGridFacade(
        IMediator mediator
      , IServiceProvider provider
      , IHttpContextAccessor ctxAccessor
      , ISessioInfoService sessioInfoService
      ) : base(provider, ctxAccessor, sessioInfoService)
  {
    // A missing mediator throws here, so no instance exists that cannot send requests.
    _mediator = mediator ?? throw new ArgumentNullException("Mediator not injected!");
    if (provider == null) throw new ArgumentNullException("ServiceProvider not injected!");
    if (ctxAccessor == null) throw new ArgumentNullException("HttpContextAccessor not injected!");
    if (sessioInfoService == null) throw new ArgumentNullException("SessioInfoService not injected!");
  }

  #endregion
  #region Obtenir Article

  public async Task<Result<IQueryable<ObtenirArticlesTabularRes>>> LoadDataSourceAsync()
  {
    var request = new ObtenirArticlesTabularReq
    {
      CodiEmpresa = sessioDto.CodiEmpresa,
    };
    // The whole Result is returned, so a failure reaches the caller with its message.
    Result<IQueryable<ObtenirArticlesTabularRes>> result = await _mediator.Send(request);

    return result;
  }
  #endregion

  #region Eliminar Model

  /// <summary>
  /// The company always comes from the session, so a caller can only name the article. codiArticle
  /// is not checked here: an empty or null code is passed on to the handler as it is.
  /// </summary>
  public async Task<Result<EliminarArticleRes>> EliminarModelAsync(string codiArticle)
  {
    var request = new EliminarArticleReq()
    {
      CodiEmpresa = sessioDto.CodiEmpresa,
      CodiArticle = codiArticle,
    };
    return await _mediator.Send(request);
  }

  #endregion

  /// <summary>
  /// Nothing to release, since the facade holds only injected services.
  /// </summary>
  public void Dispose() { }

}
