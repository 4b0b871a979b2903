/*
 * Asks, through MediatR, for one company's article rows, returned as a queryable wrapped in a
 * Result.
 */
using MyApp.Articles.StdGridPlugin.Data.Responses;
using MyApp.Common.Wrapper;
using MediatR;

namespace MyApp.Articles.StdGridPlugin.Data.Requests;

public record ObtenirArticlesTabularReq : IRequest<Result<IQueryable<ObtenirArticlesTabularRes>>>
{
  #region Properties

  public int CodiEmpresa { get; init; }

  #endregion
}
