// Stand-in for the host ERP's domain and EF Core contexts (MyApp.Domain, MyApp.Db, MyAppExt.Db).
using Microsoft.EntityFrameworkCore;

namespace MyApp.Domain.Entities
{
    /// <summary>Article of a company; key CodiEmpresa + CodiArticle.</summary>
    public class Article
    {
        public Guid Id { get; set; }
        public int CodiEmpresa { get; set; }
        public string CodiArticle { get; set; } = string.Empty;
        public string NomArticle { get; set; } = string.Empty;
        public string CodiUnitatArticle { get; set; } = string.Empty;
        public string CodiFamilia { get; set; } = string.Empty;
        public int CodiTipusIva { get; set; }
        public int CodiProveidor { get; set; }
        public decimal UltimPreuCost { get; set; }
        public decimal Existencia { get; set; }
        public DateTime UltimaCompra { get; set; }
    }
}

namespace MyApp.Db.Contexts
{
    using MyApp.Domain.Entities;

    public class AppDbContext : DbContext
    {
        public AppDbContext(DbContextOptions<AppDbContext> options) : base(options) { }

        protected AppDbContext(DbContextOptions options) : base(options) { }

        public DbSet<Article> Articles => Set<Article>();

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Article>().ToTable("Articles").HasKey(a => new { a.CodiEmpresa, a.CodiArticle });
        }
    }
}

namespace MyAppExt.Db.Contexts
{
    using MyApp.Db.Contexts;

    public class ExtendedAppDbContext : AppDbContext
    {
        public ExtendedAppDbContext(DbContextOptions<ExtendedAppDbContext> options) : base(options) { }
    }
}

namespace MyAppExt.Db.Models
{
    public class SerieInventari
    {
        public string CodiSerie { get; set; } = string.Empty;
    }

    public class LotInventari
    {
        public string CodiLot { get; set; } = string.Empty;
    }
}
