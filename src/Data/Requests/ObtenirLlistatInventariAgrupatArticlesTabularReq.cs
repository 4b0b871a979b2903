/*
 * MediatR request whose handler answers with a Result wrapping an IQueryable of
 * ObtenirLlistatInventariAgrupatArticlesTabularRes. The caller can still compose the query before
 * it runs. The fields repeat LlistatInventariTabularFilter's criteria as plain codes and strings.
 */
using MyApp.Common.Enums;
using MyApp.Common.Wrapper;
using MediatR;

namespace MyApp.Articles.StdGridPlugin.Data.Requests;

public record ObtenirLlistatInventariAgrupatArticlesTabularReq: IRequest<Result<IQueryable<MyApp.Articles.StdSharedPlugin.Data.Responses.ObtenirLlistatInventariAgrupatArticlesTabularRes>>>
{
	public int CodiEmpresa { get; init; }

    public int CodiMagatzem { get; init; }

    public string CodiFamiliaIni { get; init; } = string.Empty;

    public string CodiFamiliaFi { get; init; } = string.Empty;

    public string CodiArticleIni { get; init; } = string.Empty;

    public string CodiArticleFi { get; init; } = string.Empty;
    
    public bool VeureExistenciaZero { get; init; }

    public TipusInventariEnum CodiTipusInventari { get; init; }

    /// <summary>
    /// Defaults to DateTime.Now, which keeps the time of day, unlike the filter model's
    /// DateTime.Today.
    /// </summary>
    public DateTime DataFi { get; init; } = DateTime.Now;

}
