using Dotnetsvcs.DbCtx.Abstractions;
using MyApp.Articles.StdGridPlugin.Data.Responses;
using MyApp.Domain.Entities;
using System.Linq.Expressions;

namespace MyApp.Articles.StdGridPlugin.Data.Projections;

/// <summary>
/// Projection of an Article into a row of the article grid.
/// </summary>
public interface IArticleTabularProj : IDisposable
{
	Task<Expression<Func<Article, ObtenirArticlesTabularRes>>> GetToDtoDataAsync(IDbCtxWrapper ctx);
}
