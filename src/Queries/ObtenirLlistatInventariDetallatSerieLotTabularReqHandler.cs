/*
 * Produces a stock listing broken down by serial number or lot for a MediatR request, reading a
 * Firebird selectable procedure with raw SQL. Handle sends the request through the base class's
 * ExecuteHandlerAsync at ReadCommitted, and that base class runs MainHandleAsync via the delegate
 * set in the constructor. MainHandleAsync chooses the current or the dated lot procedure from
 * req.CodiTipusInventari, binds the request's filters as parameters, and reads all rows into a
 * list. The list is mapped to response rows carrying CodiNumSerieLot and returned as an in-memory
 * queryable. Failures are logged and reported as a failed result.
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

public class ObtenirLlistatInventariDetallatSerieLotTabularReqHandler
    : QueryableRequestHandlerBase<ObtenirLlistatInventariDetallatSerieLotTabularReq, ObtenirLlistatInventariDetallatSerieLotTabularRes>,
      IRequestHandler<ObtenirLlistatInventariDetallatSerieLotTabularReq, Result<IQueryable<ObtenirLlistatInventariDetallatSerieLotTabularRes>>>
{
    private ILogger<ObtenirLlistatInventariDetallatSerieLotTabularReqHandler> _logger;
    private IStringLocalizer<ArticlesTranslation> _myTrad;
    #region Constructors i mètodes generals del Handler

    public ObtenirLlistatInventariDetallatSerieLotTabularReqHandler(
        IDbCtxWrapperFactory dbCtxWrapperFactory,
        IStringLocalizer<ArticlesTranslation> myTrad,
        ILogger<ObtenirLlistatInventariDetallatSerieLotTabularReqHandler> logger)
        : base(dbCtxWrapperFactory)
    {
        _logger = logger ?? throw new ArgumentNullException("Logger not injected!");
        _myTrad = myTrad ?? throw new ArgumentNullException("Trad not injected!");

        // Assigned here because Handle forwards MainHandleDelegate; a handler built without it
        // would have nothing to run.
        MainHandleDelegate = MainHandleAsync!;
        MethodInvoker = "ObtenirLlistatInventariDetallatSerieLotTabularReqHandler";
    }

    public async Task<Result<IQueryable<ObtenirLlistatInventariDetallatSerieLotTabularRes>>> Handle(ObtenirLlistatInventariDetallatSerieLotTabularReq req, CancellationToken cancellationToken)
    {
        // Every request for this listing runs at ReadCommitted through the shared base-class
        // execution path.
        return await ExecuteHandlerAsync(req, IsolationLevel.ReadCommitted, MainHandleDelegate, cancellationToken);
    }

    public async Task<Result<IQueryable<ObtenirLlistatInventariDetallatSerieLotTabularRes>>> MainHandleAsync(ObtenirLlistatInventariDetallatSerieLotTabularReq req, IDbCtxWrapper ctx, ITxWrapper tx, CancellationToken cancellationToken)
    {
        try
        {
            // Disposing the context at the end of this block is safe only because the procedure
            // rows are materialized inside it with ToListAsync.
            using (AppDbContext context = ctx.GetDbContext<AppDbContext>())
            {
                // Converts the request's bool into the integer the procedures expect: true becomes
                // 1 and false becomes 0 for @TOTS.
                int veureExistZero = req.VeureExistenciaZero ? 1 : 0;
                List<VeureExistenciaProcLotDto> dtos = new List<VeureExistenciaProcLotDto>();

                // segons el tipus d'inventari
                if (req.CodiTipusInventari == TipusInventariEnum.Actual)
                {
                    // FORMAT V_EXIST_ACTUAL_LOT(EMPRESA,MAGATZEM,FAM1,FAM2,ART1,ART2,TOTS)

                    string sql = @"SELECT * FROM V_EXIST_ACTUAL_LOT (@EMPRESA, @MAGATZEM, @FAM1, @FAM2, @ART1, @ART2, @TOTS)";
                    // Each filter value is bound as a named FbParameter matching a placeholder in
                    // the SQL. Awaiting ToListAsync reads the whole result set before mapping
                    // begins.
                    dtos = await context.Database.SqlQueryRaw<VeureExistenciaProcLotDto>(sql,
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
                    // Used for any inventory type other than Actual. Compared with the
                    // current-stock call, the only difference is the extra @FECHA argument taken
                    // from req.DataFi, which sits between @ART2 and @TOTS.
                    string sql = @"SELECT * FROM V_EXIST_DIFERIDA_LOT (@EMPRESA, @MAGATZEM, @FAM1, @FAM2, @ART1, @ART2, @FECHA, @TOTS)";
                    dtos = await context.Database.SqlQueryRaw<VeureExistenciaProcLotDto>(sql,
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@EMPRESA", req.CodiEmpresa),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@MAGATZEM", req.CodiMagatzem),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@FAM1", req.CodiFamiliaIni),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@FAM2", req.CodiFamiliaFi),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@ART1", req.CodiArticleIni),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@ART2", req.CodiArticleFi),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@FECHA", req.DataFi),
                                    new FirebirdSql.Data.FirebirdClient.FbParameter("@TOTS", veureExistZero)).ToListAsync();
                }

                // Each row becomes one response entry, so an article that appears under several
                // lots or serials yields several entries that differ in CodiNumSerieLot.
                // CodiEmpresa is copied from the request. AsQueryable over the list keeps later
                // operations in memory.
                IQueryable<ObtenirLlistatInventariDetallatSerieLotTabularRes> llistat = dtos.Select(dto =>
                new ObtenirLlistatInventariDetallatSerieLotTabularRes
                {
                    CodiEmpresa = req.CodiEmpresa,
                    CodiArticle = dto.ARTICLE,
                    NomArticle = dto.DESCRIP,
                    CodiFamilia = dto.FAMILIA,
                    CodiMagatzem = dto.NUMMAG,
                    Existencia = dto.EXISTENCIA,
                    PreuCostMig = dto.PMIG,
                    PreuCost = dto.PCOST,
                    NomFamilia = dto.NOM_FAMI,
                    CodiNumSerieLot = dto.VNSERIE_LOT // n_serie_lot
                }).AsQueryable();

                // The wrapped queryable holds already-loaded objects, so it outlives the disposed
                // context.
                return await SuccedResponseAsync(llistat);
            }
        }
        catch (Exception ex)
        {
            LogError(ex, "Error al executar llistat d'inventari.");
            // Every exception raised inside the try block, including SQL and mapping errors, is
            // logged and converted into a failed result with code -1, so none reaches the caller
            // as an exception.
            return await FailedResponseAsync(-1);
        }
    }

    /// <summary>
    /// Resolves the message key for a database result code with DbResultsMap and translates it;
    /// returns an empty string when no localizer exists.
    /// </summary>
    public override string GetTranslation(int dbResult) => _myTrad != null ? _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult)) : "";

    public override void LogError(Exception ex, string message)
    {
        // If the logger is null, the call is skipped rather than throwing while an error is
        // already being handled.
        _logger?.LogError(ex, message);
    }
    #endregion Constructors i mètodes generals del Handler
}
