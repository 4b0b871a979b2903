// Stand-in for the host ERP's application features: minimal projections of warehouses, families
// and articles, the services that read them, the article specification and the key names service.
using System.Linq.Expressions;
using Dotnetsvcs.DbCtx.Abstractions;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.EntityFrameworkCore;
using MyApp.Application.Infrastructure.Services;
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

    public class ObtenirMagatzemsSvc(IDbCtxWrapperFactory factory) : SqlQuerySvcBase(factory), IObtenirMagatzemsSvc
    {
        public Task<List<MagatzemMinimalRes>> GetMagatzemsPerEmpresaAsync(int codiEmpresa) => QueryAsync<MagatzemMinimalRes>(
            @"SELECT EMPRESA AS ""CodiEmpresa"", CODI AS ""CodiMagatzem"", COALESCE(NOM, '') AS ""NomMagatzem""
              FROM MAGATZEMS WHERE EMPRESA = @EMPRESA ORDER BY CODI",
            new FbParameter("@EMPRESA", codiEmpresa));
    }
}

namespace MyApp.Application.Features.FamiliaFeatures.Services
{
    using MyApp.Application.Features.FamiliaFeatures.Projections;

    public interface IObtenirFamiliesSvc
    {
        Task<List<FamiliaMinimalRes>> GetFamiliesPerEmpresaAsync(int codiEmpresa);
    }

    public class ObtenirFamiliesSvc(IDbCtxWrapperFactory factory) : SqlQuerySvcBase(factory), IObtenirFamiliesSvc
    {
        public Task<List<FamiliaMinimalRes>> GetFamiliesPerEmpresaAsync(int codiEmpresa) => QueryAsync<FamiliaMinimalRes>(
            @"SELECT EMPRESA AS ""CodiEmpresa"", CODI AS ""CodiFamilia"", COALESCE(NOM, '') AS ""NomFamilia""
              FROM FAMILIES WHERE EMPRESA = @EMPRESA ORDER BY CODI",
            new FbParameter("@EMPRESA", codiEmpresa));
    }
}

namespace MyApp.Application.Features.ArticleFeatures.Services
{
    using MyApp.Application.Features.ArticleFeatures.Projections;

    public interface IObtenirArticlesSvc
    {
        Task<IEnumerable<ArticleMinimalRes>> GetArticlesEntreFamiliesMinimalAsync(int codiEmpresa, string codiFamiliaIni, string codiFamiliaFi);
    }

    /// <summary>The company's articles whose family lies between the two family codes.</summary>
    public class ObtenirArticlesSvc(IDbCtxWrapperFactory factory) : SqlQuerySvcBase(factory), IObtenirArticlesSvc
    {
        public async Task<IEnumerable<ArticleMinimalRes>> GetArticlesEntreFamiliesMinimalAsync(int codiEmpresa, string codiFamiliaIni, string codiFamiliaFi) =>
            await QueryAsync<ArticleMinimalRes>(
                @"SELECT ""CodiEmpresa"", ""CodiArticle"", COALESCE(""NomArticle"", '') AS ""NomArticle"" FROM ""Articles""
                  WHERE ""CodiEmpresa"" = @EMPRESA AND ""CodiFamilia"" BETWEEN @FAM1 AND @FAM2 ORDER BY ""CodiArticle""",
                new FbParameter("@EMPRESA", codiEmpresa), new FbParameter("@FAM1", codiFamiliaIni), new FbParameter("@FAM2", codiFamiliaFi));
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

    /// <summary>The primary key of the entity with that CLR name, in key order (empty when unknown).</summary>
    public class EntityPkeysSvc(IDbCtxWrapperFactory factory) : IEntityPkeysSvc
    {
        public IReadOnlyList<string?> GetEntityPkeys(string entityName)
        {
            using var wrapper = factory.CreateCtx();
            using var context = wrapper.GetDbContext<DbContext>();
            return context.Model.GetEntityTypes().FirstOrDefault(e => e.ClrType.Name == entityName)?
                .FindPrimaryKey()?.Properties.Select(p => (string?)p.Name).ToList() ?? [];
        }
    }

    /// <summary>Runs a read-only SQL query on a new context; columns map to T's properties by name.</summary>
    public abstract class SqlQuerySvcBase(IDbCtxWrapperFactory factory)
    {
        protected async Task<List<T>> QueryAsync<T>(string sql, params object[] parameters)
        {
            using var wrapper = factory.CreateCtx();
            await using var context = wrapper.GetDbContext<DbContext>();
            return await context.Database.SqlQueryRaw<T>(sql, parameters).ToListAsync();
        }
    }
}
