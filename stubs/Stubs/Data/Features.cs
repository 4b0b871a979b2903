// Stand-in for the host ERP's application features: minimal projections of warehouses, families
// and articles, the services that read them, and the article specification.
using System.Linq.Expressions;
using MyApp.Domain.Entities;

namespace MyApp.Application.Features.ArticleFeatures.Projections
{
    public class ArticleMinimalRes
    {
        public int CodiEmpresa { get; set; }
        public string CodiArticle { get; set; } = string.Empty;
        public string NomArticle { get; set; } = string.Empty;
    }
}

namespace MyApp.Application.Features.FamiliaFeatures.Projections
{
    public class FamiliaMinimalRes
    {
        public int CodiEmpresa { get; set; }
        public string CodiFamilia { get; set; } = string.Empty;
        public string NomFamilia { get; set; } = string.Empty;
    }
}

namespace MyApp.Application.Features.MagatzemFeatures.Projections
{
    public class MagatzemMinimalRes
    {
        public int CodiEmpresa { get; set; }
        public int CodiMagatzem { get; set; }
        public string NomMagatzem { get; set; } = string.Empty;
    }
}

namespace MyApp.Application.Features.MagatzemFeatures.Services
{
    using MyApp.Application.Features.MagatzemFeatures.Projections;

    public interface IObtenirMagatzemsSvc
    {
        Task<List<MagatzemMinimalRes>> GetMagatzemsPerEmpresaAsync(int codiEmpresa);
    }
}

namespace MyApp.Application.Features.FamiliaFeatures.Services
{
    using MyApp.Application.Features.FamiliaFeatures.Projections;

    public interface IObtenirFamiliesSvc
    {
        Task<List<FamiliaMinimalRes>> GetFamiliesPerEmpresaAsync(int codiEmpresa);
    }
}

namespace MyApp.Application.Features.ArticleFeatures.Services
{
    using MyApp.Application.Features.ArticleFeatures.Projections;

    public interface IObtenirArticlesSvc
    {
        Task<IEnumerable<ArticleMinimalRes>> GetArticlesEntreFamiliesMinimalAsync(int codiEmpresa, string codiFamiliaIni, string codiFamiliaFi);
    }
}

namespace MyApp.Application.Features.ArticleFeatures.Specifications
{
    /// <summary>The articles of one company.</summary>
    public class GetArticlesPerEmpresaSpc
    {
        private readonly int _codiEmpresa;

        public GetArticlesPerEmpresaSpc(int codiEmpresa) => _codiEmpresa = codiEmpresa;

        public Expression<Func<Article, bool>> ToExpression() => a => a.CodiEmpresa == _codiEmpresa;
    }
}

namespace MyApp.Application.Infrastructure.Services
{
    /// <summary>Key property names of an entity, read from the EF model.</summary>
    public interface IEntityPkeysSvc
    {
        IReadOnlyList<string?> GetEntityPkeys(string entityName);
    }
}
