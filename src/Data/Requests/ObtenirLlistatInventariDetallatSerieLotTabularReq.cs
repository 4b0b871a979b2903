using MyApp.Common.Wrapper;
using MediatR;
using MyApp.Common.Enums;
using MyApp.Articles.StdSharedPlugin.Data.Responses;


namespace MyApp.Articles.StdGridPlugin.Data.Requests;

/// <summary>
/// MediatR request carrying the same company, warehouse, range, zero-stock, type and date criteria
/// as ObtenirLlistatInventariAgrupatArticlesTabularReq. Its handler answers with a Result wrapping
/// an IQueryable of ObtenirLlistatInventariDetallatSerieLotTabularRes rows.
/// </summary>
public record ObtenirLlistatInventariDetallatSerieLotTabularReq: IRequest<Result<IQueryable<ObtenirLlistatInventariDetallatSerieLotTabularRes>>>
{
    public int CodiEmpresa { get; init; }

    public int CodiMagatzem { get; init; }

    /// <summary>
    /// The range bounds default to empty strings rather than null.
    /// </summary>
    public string CodiFamiliaIni { get; init; } = string.Empty;

    public string CodiFamiliaFi { get; init; } = string.Empty;

    public string CodiArticleIni { get; init; } = string.Empty;

    public string CodiArticleFi { get; init; } = string.Empty;

    public bool VeureExistenciaZero { get; init; }

    public TipusInventariEnum CodiTipusInventari { get; init; }

    public DateTime DataFi { get; init; } = DateTime.Now;
}
