/*
 * Builds a grouped stock listing of articles for a MediatR request by calling a Firebird
 * selectable procedure through raw SQL. Handle runs MainHandleAsync through the base class's
 * ExecuteHandlerAsync at ReadCommitted. MainHandleAsync picks the current-stock procedure or the
 * dated one from req.CodiTipusInventari, binds the request's company, warehouse, family range,
 * article range and zero-stock flag as parameters, and loads the rows into memory. The rows are
 * copied into response objects and returned as an in-memory queryable. Any exception is logged and
 * turned into a failed result.
 */
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.Articles.StdGridPlugin.Data.Models;
using MyApp.Articles.StdGridPlugin.Data.Requests;
using MyApp.Articles.StdGridPlugin.Infrastructure;
using MyApp.Articles.StdSharedPlugin.App.Translations;
using MyApp.Articles.StdSharedPlugin.Data.Responses;
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;
using MyApp.Db.Contexts;
using System.Data;

namespace MyApp.Articles.StdGridPlugin.Queries;

public class ObtenirLlistatInventariAgrupatArticlesTabularReqHandler
    : QueryableRequestHandlerBase<ObtenirLlistatInventariAgrupatArticlesTabularReq, ObtenirLlistatInventariAgrupatArticlesTabularRes>,
      IRequestHandler<ObtenirLlistatInventariAgrupatArticlesTabularReq, Result<IQueryable<ObtenirLlistatInventariAgrupatArticlesTabularRes>>>
{
    private ILogger<ObtenirLlistatInventariAgrupatArticlesTabularReqHandler> _logger;
    private IStringLocalizer<ArticlesTranslation> _myTrad;
    #region Constructors i mètodes generals del Handler

    public ObtenirLlistatInventariAgrupatArticlesTabularReqHandler(
        IDbCtxWrapperFactory dbCtxWrapperFactory,
        IStringLocalizer<ArticlesTranslation> myTrad,
        ILogger<ObtenirLlistatInventariAgrupatArticlesTabularReqHandler> logger)
        : base(dbCtxWrapperFactory)
    {
        _logger = logger ?? throw new ArgumentNullException("Logger not injected!");
        _myTrad = myTrad ?? throw new ArgumentNullException("Trad not injected!");

        // Handle passes this delegate on to ExecuteHandlerAsync, so it must be set in the
        // constructor, before any request is handled.
        MainHandleDelegate = MainHandleAsync!;
        MethodInvoker = "ObtenirLlistatInventariAgrupatArticlesTabularReqHandler";
    }

    /// <summary>
    /// Entry point called by MediatR; isolation level and delegate are fixed here, so every listing
    /// request runs at ReadCommitted.
    /// </summary>
    public async Task<Result<IQueryable<ObtenirLlistatInventariAgrupatArticlesTabularRes>>> Handle(ObtenirLlistatInventariAgrupatArticlesTabularReq req, CancellationToken cancellationToken)
    {
        return await ExecuteHandlerAsync(req, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }

    public async Task<Result<IQueryable<ObtenirLlistatInventariAgrupatArticlesTabularRes>>> MainHandleAsync(ObtenirLlistatInventariAgrupatArticlesTabularReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        try
        {
            // The context is disposed when this block ends. That is why the rows are read
            // completely with ToListAsync inside the block and are never queried lazily
            // afterwards.
            using (AppDbContext context = ctx.GetDbContext<AppDbContext>())
            {
                // The procedures take the flag as an integer: VeureExistenciaZero true gives @TOTS
                // = 1, false gives 0.
                int veureExistZero = req.VeureExistenciaZero ? 1 : 0;
                List<VeureExistenciaProcDto> dtos = new List<VeureExistenciaProcDto>();

                // segons el tipus d'inventari
                if (req.CodiTipusInventari == TipusInventariEnum.Actual)
                {
                    // FORMAT V_EXIST_ACTUAL(EMPRESA,MAGATZEM,FAM1,FAM2,ART1,ART2,TOTS) 

                    string sql = @"SELECT * FROM V_EXIST_ACTUAL (@EMPRESA, @MAGATZEM, @FAM1, @FAM2, @ART1, @ART2, @TOTS)";
                    // Values travel as FbParameter objects whose names match the placeholders in
                    // the SQL, so request text is never spliced into the statement. The awaited
                    // ToListAsync materializes every row returned.
                    dtos = await context.Database.SqlQueryRaw<VeureExistenciaProcDto>(sql,
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@EMPRESA", req.CodiEmpresa),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@MAGATZEM", req.CodiMagatzem),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@FAM1", req.CodiFamiliaIni),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@FAM2", req.CodiFamiliaFi),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@ART1", req.CodiArticleIni),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@ART2", req.CodiArticleFi),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@TOTS", veureExistZero)).ToListAsync();
                }
                else
                {
                    // Every inventory type other than Actual lands here. This procedure takes an
                    // eighth argument, @FECHA from req.DataFi, placed just before @TOTS.
                    string sql = @"SELECT * FROM V_EXIST_DIFERIDA (@EMPRESA, @MAGATZEM, @FAM1, @FAM2, @ART1, @ART2, @FECHA, @TOTS)";
                    dtos = await context.Database.SqlQueryRaw<VeureExistenciaProcDto>(sql,
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@EMPRESA", req.CodiEmpresa),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@MAGATZEM", req.CodiMagatzem),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@FAM1", req.CodiFamiliaIni),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@FAM2", req.CodiFamiliaFi),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@ART1", req.CodiArticleIni),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@ART2", req.CodiArticleFi),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@FECHA", req.DataFi),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@TOTS", veureExistZero)).ToListAsync();
                }

                // Copies each procedure row onto the response type; CodiEmpresa comes from the
                // request, not from the row. AsQueryable over the list makes this LINQ-to-objects,
                // so any filtering or paging the caller adds runs in memory and needs no open
                // context.
                IQueryable<ObtenirLlistatInventariAgrupatArticlesTabularRes> llistat = dtos.Select(dto =>
                new ObtenirLlistatInventariAgrupatArticlesTabularRes
                {
                    CodiEmpresa = req.CodiEmpresa,
                    CodiArticle = dto.ARTICLE,
                    NomArticle = dto.DESCRIP,
                    CodiFamilia = dto.FAMILIA,
                    CodiMagatzem = dto.NUMMAG,
                    Existencia = dto.EXISTENCIA,
                    PreuCostMig = dto.PMIG,
                    PreuCost = dto.PCOST,
                    NomFamilia = dto.NOM_FAMI
                }).AsQueryable();

                // The queryable wraps data that is already loaded, so it stays usable after the
                // using block disposes the context.
                return await SuccedResponseAsync(llistat);
            }
        }
        catch (Exception ex)
        {
            LogError(ex, "Error al executar llistat d'inventari.");
            // Any exception from the SQL call or the mapping is logged first and then returned as
            // a failed result with code -1 instead of propagating to the caller.
            return await FailedResponseAsync(-1);
        }
    }

    /// <summary>
    /// Looks up the message key for a result code through DbResultsMap and localizes it with the
    /// articles translations; gives an empty string if the localizer is null.
    /// </summary>
    public override string GetTranslation(int dbResult) => _myTrad != null ? _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult)) : "";

    public override void LogError(Exception ex, string message)
    {
        // The null-conditional call means a missing logger skips the message instead of throwing
        // inside error handling.
        _logger?.LogError(ex, message);
    }
    #endregion Constructors i mètodes generals del Handler
}
