/*
 * Deletes one Article, found by company code and article code, inside a ReadCommitted transaction
 * that the base class opens and passes in. Handle hands MainHandleAsync, which the constructor
 * stores as MainHandleDelegate, to ExecuteHandlerAsync. If the save succeeds, the transaction is
 * committed and the response carries ResultCode 1. If it fails, the transaction is rolled back and
 * the response carries the stored DbIResult. GetTranslation turns a database result code into a
 * localized message.
 */
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MyApp.Articles.StdSharedPlugin.App.Translations;
using MyApp.Articles.StdGridPlugin.Data.Requests;
using MyApp.Articles.StdGridPlugin.Data.Responses;
using MyApp.Articles.StdGridPlugin.Infrastructure;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MediatR;
using MyApp.Application.Infrastructure.DbMessages;

namespace MyApp.Articles.StdGridPlugin.Commands.Delete;

internal class EliminarArticleReqHandler : EliminarReqHandlerBase<Article, EliminarArticleReq, EliminarArticleRes>, IRequestHandler<EliminarArticleReq, Result<EliminarArticleRes>>
{
    private ILogger<EliminarArticleReqHandler> _logger;
    private IStringLocalizer<ArticlesTranslation> _myTrad;

    public EliminarArticleReqHandler(IDbCtxWrapperFactory dbCtxWrapperFactory, ILogger<EliminarArticleReqHandler> logger, IStringLocalizer<ArticlesTranslation> trad) : base(dbCtxWrapperFactory) {
        _logger = logger ?? throw new ArgumentNullException("Logger not injected!");
        _myTrad = trad ?? throw new ArgumentNullException("Trad not injected!");
        // Handle passes this delegate on, so MainHandleAsync must be assigned here before any
        // request arrives.
        MainHandleDelegate = MainHandleAsync;
        MethodInvoker = "EliminarArticleReqHandler";
    }


    public async Task<Result<EliminarArticleRes>> Handle(EliminarArticleReq req, CancellationToken cancellationToken) {
        return await ExecuteHandlerAsync(req, System.Data.IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);

    }

    public async Task<Result<EliminarArticleRes>> MainHandleAsync(EliminarArticleReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken) {

        var article = await ctx.FindAsync<Article>(req.CodiEmpresa, req.CodiArticle);
        // When no article matches, nothing is removed or saved.
        if (article is null) return await FailedResponseAsync(DbIResult);


        ctx.Remove(article);
        // The save result is kept in DbIResult so that IsDbSuccess and CreateFailedResponse both
        // use the same value.
        DbIResult = await ctx.SaveChangesAsync(cancellationToken);

        if (IsDbSuccess(DbIResult)) {
            await tx.CommitAsync();
            return await SuccedResponseAsync();
        }
        await tx.RollbackAsync();
        return await FailedResponseAsync(DbIResult);
    }

    public override EliminarArticleRes CreateSuccedResponse(string message) => new EliminarArticleRes() {
        ResultCode = 1,
        ResultMessage = message
    };

    /// <summary>
    /// ResultCode holds the last stored DbIResult, so a failed save reports its raw database
    /// result.
    /// </summary>
    public override EliminarArticleRes CreateFailedResponse(string message) => new EliminarArticleRes() {
        ResultCode = DbIResult,
        ResultMessage = message
    };

    public override string GetTranslation(int dbResult) {
        // Maps the code to a message key through DbResultsMap, then resolves that key in the
        // ArticlesTranslation resources.
        return _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult));
    }

    public override void LogError(Exception ex, string message) {
        _logger.LogError(ex, message);
    }
}
