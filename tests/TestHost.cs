using Autofac;
using Autofac.Extensions.DependencyInjection;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Articles.StdGridPlugin.Controllers;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using MyApp.Host;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyApp.Articles.StdGridPlugin.Tests;

/// <summary>
/// The host as the README starts it, with the test settings (appsettings.Test.json: test database
/// and session company).
/// </summary>
public static class TestHost
{
    private static readonly Lazy<WebApplication> _app = new(() => Build());

    public static WebApplication App => _app.Value;

    public static int Empresa => App.Configuration.GetValue<int>("Sessio:CodiEmpresa");

    public static WebApplication Build(Action<ContainerBuilder>? configure = null)
    {
        var builder = HostSetup.CreateBuilder(new[] { "--environment", "Test" });
        if (configure is not null) builder.Host.ConfigureContainer<ContainerBuilder>((_, container) => configure(container));
        return builder.Build();
    }
}

/// <summary>
/// Rows that a test inserts into the test database, through plain parameterised SQL.
/// </summary>
public static class TestDb
{
    private static string ConnectionString => TestHost.App.Configuration.GetConnectionString("Firebird")!;

    public static async Task<object?> ScalarAsync(string sql, params object[] values)
    {
        await using var connection = new FbConnection(ConnectionString);
        await connection.OpenAsync();
        await using var command = new FbCommand(sql, connection);
        for (var i = 0; i < values.Length; i++) command.Parameters.Add(new FbParameter($"@P{i}", values[i]));
        return await command.ExecuteScalarAsync();
    }

    public static async Task<int> CountArticlesAsync(int empresa, string codi) =>
        Convert.ToInt32(await ScalarAsync("SELECT COUNT(*) FROM \"Articles\" WHERE \"CodiEmpresa\" = @P0 AND \"CodiArticle\" = @P1", empresa, codi));

    public static async Task ClearAsync(params int[] empreses)
    {
        foreach (var empresa in empreses)
        {
            await ScalarAsync("DELETE FROM MOVIMENTS WHERE EMPRESA = @P0", empresa);
            await ScalarAsync("DELETE FROM \"Articles\" WHERE \"CodiEmpresa\" = @P0", empresa);
            await ScalarAsync("DELETE FROM FAMILIES WHERE EMPRESA = @P0", empresa);
            await ScalarAsync("DELETE FROM MAGATZEMS WHERE EMPRESA = @P0", empresa);
        }
    }

    public static Task ArticleAsync(int empresa, string codi, string familia = "F1", decimal preu = 1.5m, DateTime? compra = null) =>
        ScalarAsync("INSERT INTO \"Articles\" (\"Id\", \"CodiEmpresa\", \"CodiArticle\", \"NomArticle\", \"CodiUnitatArticle\", \"CodiFamilia\", " +
                    "\"CodiTipusIva\", \"CodiProveidor\", \"UltimPreuCost\", \"Existencia\", \"UltimaCompra\") " +
                    "VALUES (@P0, @P1, @P2, @P3, 'UN', @P4, 21, 7, @P5, 3, @P6)",
            Guid.NewGuid(), empresa, codi, $"Article {codi}", familia, preu, compra ?? new DateTime(2026, 3, 5));

    public static Task FamiliaAsync(int empresa, string codi) =>
        ScalarAsync("INSERT INTO FAMILIES (EMPRESA, CODI, NOM) VALUES (@P0, @P1, @P2)", empresa, codi, $"Família {codi}");

    public static Task MagatzemAsync(int empresa, int codi) =>
        ScalarAsync("INSERT INTO MAGATZEMS (EMPRESA, CODI, NOM) VALUES (@P0, @P1, @P2)", empresa, codi, $"Magatzem {codi}");

    public static Task MovimentAsync(int empresa, int magatzem, string article, decimal quantitat, decimal preu, DateTime data, string serieLot = "") =>
        ScalarAsync("INSERT INTO MOVIMENTS (EMPRESA, MAGATZEM, ARTICLE, SERIE_LOT, DATA, QUANTITAT, PREU_COST) VALUES (@P0, @P1, @P2, @P3, @P4, @P5, @P6)",
            empresa, magatzem, article, serieLot, data, quantitat, preu);
}

/// <summary>
/// A bunit context whose services come from one lifetime scope of the host's container, as a
/// circuit gets them; the article controller navigates through the context's NavigationManager.
/// </summary>
public sealed class HostPage : IDisposable
{
    public HostPage()
    {
        // The first pages of a run wait for a cold database and JIT.
        BunitContext.DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        Scope = TestHost.App.Services.GetAutofacRoot().BeginLifetimeScope();
        Ctx.Services.AddTransient(sp => Scope.Resolve<IArticleGridController>(TypedParameter.From(sp.GetRequiredService<NavigationManager>())));
        Ctx.Services.AddFallbackServiceProvider(new AutofacServiceProvider(Scope));
    }

    public ILifetimeScope Scope { get; }

    public BunitContext Ctx { get; } = new();

    public NavigationManager Navigation => Ctx.Services.GetRequiredService<NavigationManager>();

    /// <summary>
    /// Waits until the renderer has run what it has queued, such as the rest of a lifecycle method
    /// whose rendering a test has just seen.
    /// </summary>
    public static void Settle<T>(IRenderedComponent<T> component) where T : IComponent =>
        component.InvokeAsync(() => { }).Wait();

    /// <summary>Finds and fires in one step on the renderer, so no render comes in between.</summary>
    public static void Act<T>(IRenderedComponent<T> component, Action action) where T : IComponent =>
        component.InvokeAsync(action).Wait();

    public void Dispose()
    {
        Ctx.Dispose();
        Scope.Dispose();
    }
}
