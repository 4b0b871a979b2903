/*
 * Carries the company code and article code of an article to delete, sent through MediatR to get
 * back a Result holding the delete response.
 */
using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Articles.StdGridPlugin.Data.Responses;
using MyApp.Common.Wrapper;
using MediatR;

namespace MyApp.Articles.StdGridPlugin.Data.Requests;

public record EliminarArticleReq : IFeatureReq, IRequest<Result<EliminarArticleRes>>
{
  #region Properties
  public int CodiEmpresa { get; init; }
  public string CodiArticle { get; init; } = string.Empty;

  #endregion

}
