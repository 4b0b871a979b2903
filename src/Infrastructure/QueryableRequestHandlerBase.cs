using Dotnetsvcs.DbCtx.Abstractions;

namespace MyApp.Articles.StdGridPlugin.Infrastructure;

/// <summary>
/// Base for handlers whose response is a query over TRes rows, run inside its own context and
/// transaction like every single request.
/// </summary>
public abstract class QueryableRequestHandlerBase<TQuery, TRes>
  : SingleRequestHandlerBase<TQuery, IQueryable<TRes>>
  where TQuery : class
{
  #region Constructor

  public QueryableRequestHandlerBase(IDbCtxWrapperFactory dbCtxWrapperFactory)
    : base(dbCtxWrapperFactory)
  {
  }

  #endregion
}
