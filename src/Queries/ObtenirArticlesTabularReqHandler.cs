/*
 * Serves a MediatR request for a company's articles as a sorted, queryable grid source. Handle
 * hands the request to the base class's ExecuteHandlerAsync at ReadCommitted isolation, together
 * with the MainHandleDelegate that the constructor points at MainHandleAsync. MainHandleAsync
 * builds the query from an injected projection and wraps it with SuccedResponseAsync.
 * GetTranslation and LogError are the overrides the base class can call to localize result codes
 * and record exceptions.
 */
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Dotnetsvcs.Svc.Abstractions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Application.Features.ArticleFeatures.Specifications;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.Articles.StdGridPlugin.Data.Projections;
using MyApp.Articles.StdGridPlugin.Data.Requests;
using MyApp.Articles.StdGridPlugin.Data.Responses;
using MyApp.Articles.StdGridPlugin.Infrastructure;
using MyApp.Articles.StdSharedPlugin.App.Translations;
using MyApp.Common.Wrapper;
using System.Data;
using System.Linq.Expressions;

namespace MyApp.Articles.StdGridPlugin.Queries;

public class ObtenirArticlesTabularReqHandler
    : QueryableRequestHandlerBase<ObtenirArticlesTabularReq, ObtenirArticlesTabularRes>,
      IRequestHandler<ObtenirArticlesTabularReq, Result<IQueryable<ObtenirArticlesTabularRes>>>
{
    private ILogger<ObtenirArticlesTabularReqHandler> _logger;
    /// <summary>
    /// Factory for the projection; MainHandleAsync asks it for a new projection on every request.
    /// </summary>
    private readonly IProjectionFactory<IArticleTabularProj> _projection;
    private IStringLocalizer<ArticlesTranslation> _myTrad;
    #region Constructors i mètodes generals del Handler

    public ObtenirArticlesTabularReqHandler(
        IDbCtxWrapperFactory dbCtxWrapperFactory,
        IStringLocalizer<ArticlesTranslation> myTrad,
        IProjectionFactory<IArticleTabularProj> projection,
        ILogger<ObtenirArticlesTabularReqHandler> logger)
        : base(dbCtxWrapperFactory)
    {
        _logger = logger ?? throw new ArgumentNullException("Logger not injected!");
        _myTrad = myTrad ?? throw new ArgumentNullException("Trad not injected!");
        _projection = projection ?? throw new ArgumentNullException("Projection not injected!");
        // Handle forwards this delegate, so it has to be assigned here before any request arrives.
        MainHandleDelegate = MainHandleAsync!;
        MethodInvoker = "ObtenirArticlesTabularReqHandler";
    }

    public async Task<Result<IQueryable<ObtenirArticlesTabularRes>>> Handle(ObtenirArticlesTabularReq req, CancellationToken cancellationToken)
    {
        return await ExecuteHandlerAsync(req, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }

    public async Task<Result<IQueryable<ObtenirArticlesTabularRes>>> MainHandleAsync(ObtenirArticlesTabularReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        IArticleTabularProj projection = _projection.Create();

        // The projection expression is obtained asynchronously with the current context and is
        // then used inside Select, so it has to stay translatable by the query provider.
        Expression<Func<Domain.Entities.Article, ObtenirArticlesTabularRes>> projectionExpr =
            await projection.GetToDtoDataAsync(ctx);

        // Only composes the query: untracked articles, filtered to req.CodiEmpresa by the
        // specification, projected, then ordered by CodiArticle. Nothing runs against the database
        // until the returned queryable is enumerated.
        IOrderedQueryable<ObtenirArticlesTabularRes> result = ctx
            .SetAsNoTracking<Domain.Entities.Article>()
            .Where(new GetArticlesPerEmpresaSpc(req.CodiEmpresa)
                .ToExpression())
            .Select(projectionExpr)
            .OrderBy(c => c.CodiArticle);

        return await SuccedResponseAsync(result);
    }

    /// <summary>
    /// Maps a database result code to a message key through DbResultsMap and localizes it; returns
    /// an empty string when no localizer is set.
    /// </summary>
    public override string GetTranslation(int dbResult) => _myTrad != null ? _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult)) : "";

    public override void LogError(Exception ex, string message)
    {
        _logger?.LogError(ex, message);
    }
    #endregion Constructors i mètodes generals del Handler
}
