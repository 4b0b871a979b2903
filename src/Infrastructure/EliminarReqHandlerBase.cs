using Dotnetsvcs.DbCtx.Abstractions;
using MyApp.Common.Wrapper;

namespace MyApp.Articles.StdGridPlugin.Infrastructure;

/// <summary>
/// Base for handlers that delete one TEntity: the rows affected decide success, and both
/// responses carry the translated message of DbIResult so the caller can show it.
/// </summary>
public abstract class EliminarReqHandlerBase<TEntity, TReq, TRes>
  : SingleRequestHandlerBase<TReq, TRes>
  where TEntity : class
  where TReq : class
  where TRes : class
{
  #region Constructor

  public EliminarReqHandlerBase(IDbCtxWrapperFactory dbCtxWrapperFactory)
    : base(dbCtxWrapperFactory)
  {
  }

  #endregion

  #region Abstract

  public abstract TRes CreateSuccedResponse(string message);
  public abstract TRes CreateFailedResponse(string message);

  #endregion

  #region Responses

  /// <summary>
  /// A delete succeeds when it affected at least one row.
  /// </summary>
  public virtual bool IsDbSuccess(int dbResult) => dbResult > 0;

  public virtual async Task<Result<TRes>> SuccedResponseAsync()
  {
    var message = GetTranslation(DbIResult);
    return await Result<TRes>.SuccessAsync(CreateSuccedResponse(message), message);
  }

  public override async Task<Result<TRes>> FailedResponseAsync(int dbResult)
  {
    var message = GetTranslation(dbResult);
    return await Result<TRes>.FailAsync(CreateFailedResponse(message), message);
  }

  #endregion
}
