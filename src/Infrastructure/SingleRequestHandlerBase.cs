/*
 * Runs one database request inside its own context and transaction, and turns a thrown exception
 * into a failed Result. ExecuteHandlerAsync opens a context, begins a transaction at the given
 * isolation level and awaits the supplied handler. Subclasses provide GetTranslation and LogError.
 * A DbUpdateException is mapped to a numeric code, stored in DbIResult, logged, and translated
 * into the failure message. Any other exception is logged and reuses whatever code DbIResult
 * already holds.
 */
using System.Text;
using Microsoft.EntityFrameworkCore;
using MyApp.Common.Exceptions;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using System.Data;
using MyApp.Common.Wrapper;

namespace MyApp.Articles.StdGridPlugin.Infrastructure;

public abstract class SingleRequestHandlerBase<TQuery, TModelResponse>
  where TModelResponse : class
  where TQuery : class
{
  #region Fields

  protected IDbCtxWrapperFactory DbCtxWrapperFactory;

  /// <summary>
  /// Starts at 0 and keeps the code of the last DbUpdateException on this instance. General
  /// exceptions and ComposeLogMessage both read it.
  /// </summary>
  protected int DbIResult = 0;

  /// <summary>
  /// Placed at the front of every logged message; it stays empty unless a subclass sets it.
  /// </summary>
  public string MethodInvoker = string.Empty;

  public Func<TQuery, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<TModelResponse>>>
    MainHandleDelegate;

  #endregion

  #region Constructor

  public SingleRequestHandlerBase(IDbCtxWrapperFactory dbCtxWrapperFactory)
    => DbCtxWrapperFactory = dbCtxWrapperFactory;

  #endregion

  #region MainHandle

  public virtual async Task<Result<TModelResponse>> ExecuteHandlerAsync(
    TQuery command
  , IsolationLevel isolationLevel
  , Func<TQuery, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<TModelResponse>>> mainHandle
  , CancellationToken cancellationToken
  )
  {
    // The two using statements dispose the transaction first and the context last. Nothing here
    // commits, so the handler owns that step.
    using var ctx = CreateCtx();
    using (var tx = await CreateTxAsync(ctx, isolationLevel))
      try
      {
        var response = await mainHandle(command, ctx, tx, cancellationToken);
        return response;
      }
      catch (DbUpdateException ex)
      {
        // The more specific catch comes first, so database update errors get their code mapped
        // before the general catch can take them.
        return await DbUpdateExceptionAsync(ex);
      }
      catch (Exception ex)
      {
        // No new code is computed here, so the message uses 0 or a code left by an earlier
        // DbUpdateException on this instance.
        return await GeneralExceptionAsync(ex);
      }
  }
  #endregion

  #region Abstract

  public abstract string GetTranslation(int dbResult);
  public abstract void LogError(Exception ex, string message);
  #endregion

  #region Database

  public virtual IDbCtxWrapper CreateCtx() => DbCtxWrapperFactory.CreateCtx();

  /// <summary>
  /// The default is used only when called directly; ExecuteHandlerAsync always passes its own
  /// level.
  /// </summary>
  public virtual async Task<ITxWrapper> CreateTxAsync(
    IDbCtxWrapper ctx
  , IsolationLevel isolationLevel = IsolationLevel.ReadCommitted
  ) => await ctx.BeginTransaccioAsync(isolationLevel);

  #endregion

  #region Responses
  /// <summary>
  /// A success carries an empty message.
  /// </summary>
  public virtual async Task<Result<TModelResponse>> SuccedResponseAsync(TModelResponse queryData) =>
    await Result<TModelResponse>.SuccessAsync(queryData, "");

  public virtual async Task<Result<TModelResponse>> FailedResponseAsync(int dbResult)
  {
    var message = GetTranslation(dbResult);
    // TModelResponse is a class, so default makes the failed Result carry null data.
    return await Result<TModelResponse>.FailAsync(default, message);
  }

  #endregion
  
  #region Exceptions
  public virtual async Task<Result<TModelResponse>> DbUpdateExceptionAsync(DbUpdateException ex)
  {
    DbIResult = HandleDbExceptions.HandleDbUpdateException(ex);
    LogDbUpdateException(ex);
    return await FailedResponseAsync(DbIResult);
  }
  public virtual async Task<Result<TModelResponse>> GeneralExceptionAsync(Exception ex)
  {
    LogGeneralException(ex);
    return await FailedResponseAsync(DbIResult);
  }
  public virtual void LogDbUpdateException(DbUpdateException ex)
  {
    LogError(ex, ComposeLogMessage());
  }
  public virtual void LogGeneralException(Exception ex)
  {
    LogError(ex, ComposeLogMessage());
  }
  /// <summary>
  /// For example, a MethodInvoker of "Load" and a translation of "T" give "Load - Invalid Operation
  /// - T".
  /// </summary>
  public virtual string ComposeLogMessage()
  {
    var sb = new StringBuilder();
    sb.Append(MethodInvoker);
    sb.Append(" - ");
    sb.Append("Invalid Operation");
    sb.Append(" - ");
    sb.Append(GetTranslation(DbIResult));
    return sb.ToString();
  }
  #endregion

}
