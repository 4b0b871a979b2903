using System.Linq;
using System.Threading.Tasks;
using FirebirdSql.Data.FirebirdClient;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Articles.StdGridPlugin.Commands.Delete;
using MyApp.Articles.StdGridPlugin.Data.Responses;
using MyApp.Common.Wrapper;

namespace MyApp.Articles.StdGridPlugin.Facades;

/// <summary>
/// Data access behind the article grid screen.
/// </summary>
public interface IArticleGridFacade {

    /// <summary>
    /// Returns a queryable so the grid can compose paging and filtering before the query runs; a
    /// failed result carries the handler's message.
    /// </summary>
    public Task<Result<IQueryable<ObtenirArticlesTabularRes>>> LoadDataSourceAsync();

    /// <summary>
    /// Only the article code is passed; the company part of the key has to be supplied by the
    /// implementation.
    /// </summary>
    Task<Result<EliminarArticleRes>> EliminarModelAsync(string codiArticle);


}
