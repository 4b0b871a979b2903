/*
 * Supplies an expression tree that maps an Article entity onto an ObtenirArticlesTabularRes,
 * copying each field to the property of the same name. Because it is an expression rather than a
 * compiled delegate, it can be used inside a LINQ query and translated by the query provider.
 */
using Dotnetsvcs.DbCtx.Abstractions;
using MyApp.Articles.StdGridPlugin.Data.Responses;
using MyApp.Domain.Entities;
using System.Linq.Expressions;

namespace MyApp.Articles.StdGridPlugin.Data.Projections;

public class ArticleTabularProj: IArticleTabularProj
{
	public ArticleTabularProj()
	{
	}

	async public Task<Expression<Func<Article, ObtenirArticlesTabularRes>>> GetToDtoDataAsync(IDbCtxWrapper ctx)
	{
		// Awaiting an already finished task lets the method keep its async signature without doing
		// any asynchronous work.
		await Task.CompletedTask;

		return res => new ObtenirArticlesTabularRes {
            Id = res.Id,
            CodiEmpresa = res.CodiEmpresa,
            CodiArticle = res.CodiArticle,
            NomArticle = res.NomArticle,
            CodiUnitatArticle = res.CodiUnitatArticle,
            CodiFamilia = res.CodiFamilia,
            CodiTipusIva = res.CodiTipusIva,
            CodiProveidor = res.CodiProveidor,
            UltimPreuCost = res.UltimPreuCost,
            Existencia = res.Existencia,
            UltimaCompra = res.UltimaCompra
        };
	}

	/// <summary>
	/// The class holds no state, so there is nothing to release.
	/// </summary>
	public void Dispose()
	{
	}
}
