/*
 * Sends the plug-in's MediatR requests through a lifetime scope of the host's Autofac container.
 * The requests run against rows inserted through TestDb and cover the article list, article
 * delete, the grouped and serial/lot inventory listings, and the combo data of the inventory
 * facade. InitializeAsync clears the test companies before each test and DisposeAsync ends the
 * scope. Llistat builds grouped-listing requests, so each test overrides only the parameter it
 * checks.
 */
using Autofac;
using Autofac.Extensions.DependencyInjection;
using MediatR;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.Articles.StdGridPlugin.Data.Requests;
using MyApp.Articles.StdGridPlugin.Facades;
using MyApp.Common.Enums;

namespace MyApp.Articles.StdGridPlugin.Tests;

/// <summary>
/// The first commit's requests sent through MediatR from the host's container, on rows the test
/// inserts.
/// </summary>
public class DataRequestTests : IAsyncLifetime
{
    /// <summary>
    /// Empresa holds the test rows. Rows of AltraEmpresa show that each query keeps to CodiEmpresa.
    /// </summary>
    private const int Empresa = 902, AltraEmpresa = 903;
    /// <summary>
    /// Dia2 lies between the other two dates, so a listing up to DataFi = Dia2 counts Dia1
    /// movements and leaves out Dia3 ones.
    /// </summary>
    private static readonly DateTime Dia1 = new(2026, 1, 10), Dia2 = new(2026, 1, 20), Dia3 = new(2026, 1, 30);
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own scope, which
    /// DisposeAsync ends.
    /// </summary>
    private readonly ILifetimeScope _scope = TestHost.App.Services.GetAutofacRoot().BeginLifetimeScope();

    private IMediator Mediator => _scope.Resolve<IMediator>();

    /// <summary>
    /// TestHost.Empresa is cleared too, because the facade test inserts rows for the session
    /// company.
    /// </summary>
    public Task InitializeAsync() => TestDb.ClearAsync(Empresa, AltraEmpresa, TestHost.Empresa);

    public Task DisposeAsync()
    {
        _scope.Dispose();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Defaults: warehouse 1, current stock, no zero-stock rows, family and article ranges wide
    /// enough to cover every code inserted here, and DataFi = Dia2.
    /// </summary>
    private static ObtenirLlistatInventariAgrupatArticlesTabularReq Llistat(int magatzem = 1, bool zero = false,
        TipusInventariEnum tipus = TipusInventariEnum.Actual, string fam1 = ".", string fam2 = "ZZZ", string art1 = ".", string art2 = "ZZZZZZZZZZZZZZZ") =>
        new()
        {
            CodiEmpresa = Empresa, CodiMagatzem = magatzem, CodiFamiliaIni = fam1, CodiFamiliaFi = fam2,
            CodiArticleIni = art1, CodiArticleFi = art2, VeureExistenciaZero = zero, CodiTipusInventari = tipus, DataFi = Dia2,
        };

    [Fact]
    public async Task Articles_of_the_company_ordered_by_code_and_the_query_runs_after_the_handler_returned()
    {
        await TestDb.ArticleAsync(Empresa, "B2", compra: new DateTime(2026, 2, 1));
        await TestDb.ArticleAsync(Empresa, "A1", familia: "F7", preu: 2.25m, compra: new DateTime(2026, 3, 5));
        await TestDb.ArticleAsync(AltraEmpresa, "A0");

        var result = await Mediator.Send(new ObtenirArticlesTabularReq { CodiEmpresa = Empresa });

        Assert.True(result.Succeeded);
        // Data is enumerated only here, after Send has completed, so the query must still run once
        // the handler has returned.
        var rows = result.Data.ToList();
        // B2 was inserted first but A1 comes first, because rows are ordered by code. A0 of
        // AltraEmpresa is left out.
        Assert.Equal(new[] { "A1", "B2" }, rows.Select(r => r.CodiArticle));
        var a1 = rows[0];
        Assert.NotEqual(Guid.Empty, a1.Id);
        // Besides the family, price and date passed in, the expected name, unit, VAT, supplier and
        // stock come from what TestDb.ArticleAsync inserts.
        Assert.Equal((Empresa, "Article A1", "UN", "F7", 21, 7, 2.25m, 3m, new DateTime(2026, 3, 5)),
            (a1.CodiEmpresa, a1.NomArticle, a1.CodiUnitatArticle, a1.CodiFamilia, a1.CodiTipusIva, a1.CodiProveidor, a1.UltimPreuCost, a1.Existencia, a1.UltimaCompra));
    }

    [Fact]
    public async Task Delete_commits_and_a_missing_code_fails()
    {
        await TestDb.ArticleAsync(Empresa, "A1");

        var deleted = await Mediator.Send(new EliminarArticleReq { CodiEmpresa = Empresa, CodiArticle = "A1" });
        // The second delete of the same code finds no row. It fails with the message mapped from
        // code 0, while the first returns code 1 and that code's message.
        var missing = await Mediator.Send(new EliminarArticleReq { CodiEmpresa = Empresa, CodiArticle = "A1" });

        Assert.True(deleted.Succeeded);
        Assert.Equal(1, deleted.Data.ResultCode);
        Assert.Equal(DbResultsMap.GetDbMessageMap(1), deleted.Messages.Single());
        Assert.Equal(0, await TestDb.CountArticlesAsync(Empresa, "A1"));
        Assert.False(missing.Succeeded);
        Assert.Equal(DbResultsMap.GetDbMessageMap(0), missing.Messages.Single());
    }

    [Fact]
    public async Task Delete_of_an_article_that_movements_use_is_refused_and_the_row_stays()
    {
        await TestDb.ArticleAsync(Empresa, "A1");
        // The movement refers to A1, so the delete returns a negative code and keeps the row. Its
        // message is mapped from that code, not the generic -1 one.
        await TestDb.MovimentAsync(Empresa, 1, "A1", 5, 2, Dia1);

        var result = await Mediator.Send(new EliminarArticleReq { CodiEmpresa = Empresa, CodiArticle = "A1" });

        Assert.False(result.Succeeded);
        Assert.True(result.Data.ResultCode < 0);
        Assert.Equal(DbResultsMap.GetDbMessageMap(result.Data.ResultCode), result.Messages.Single());
        Assert.NotEqual(DbResultsMap.GetDbMessageMap(-1), result.Messages.Single());
        Assert.Equal(1, await TestDb.CountArticlesAsync(Empresa, "A1"));
    }

    [Fact]
    public async Task Grouped_listing_takes_the_current_stock_or_the_stock_up_to_the_date()
    {
        await TestDb.ArticleAsync(Empresa, "A1");
        // Worked numbers: 10 units at 2 on Dia1 and 5 at 4 on Dia3. Actual counts both: 15 units,
        // cost 10x2 + 5x4 = 40, mean 40 / 15 ≈ 2.6667. Up to Dia2 only the first counts: 10 units,
        // cost 20, mean 2.
        await TestDb.MovimentAsync(Empresa, 1, "A1", 10, 2, Dia1);
        await TestDb.MovimentAsync(Empresa, 1, "A1", 5, 4, Dia3);

        var actual = (await Mediator.Send(Llistat())).Data.Single();
        var aData = (await Mediator.Send(Llistat(tipus: TipusInventariEnum.InventariDataFi))).Data.Single();
        // Tancament de data also stops at DataFi, giving 10.
        var tancament = (await Mediator.Send(Llistat(tipus: TipusInventariEnum.TancamentDeData))).Data.Single();

        Assert.Equal((15m, 2.6667m, 40m), (actual.Existencia, Math.Round(actual.PreuCostMig, 4), Math.Round(actual.PreuCost, 2)));
        // The family F1 is expected although none was passed, and warehouse 1 is the one
        // requested.
        Assert.Equal((Empresa, "A1", "Article A1", "F1", 1), (actual.CodiEmpresa, actual.CodiArticle, actual.NomArticle, actual.CodiFamilia, actual.CodiMagatzem));
        Assert.Equal((10m, 2m, 20m), (aData.Existencia, aData.PreuCostMig, aData.PreuCost));
        Assert.Equal(10m, tancament.Existencia);
    }

    [Fact]
    public async Task Grouped_listing_by_warehouse_all_warehouses_added_up_or_each_one()
    {
        await TestDb.MagatzemAsync(Empresa, 1);
        await TestDb.MagatzemAsync(Empresa, 2);
        await TestDb.ArticleAsync(Empresa, "A1");
        await TestDb.MovimentAsync(Empresa, 1, "A1", 10, 2, Dia1);
        await TestDb.MovimentAsync(Empresa, 2, "A1", 5, 2, Dia1);

        // Warehouse 2 gives only its 5 units. Warehouse 0 sums all warehouses into one row
        // numbered 0 (10 + 5 = 15). Warehouse -1 gives one row per warehouse.
        var magatzem2 = (await Mediator.Send(Llistat(magatzem: 2))).Data.ToList();
        var agrupats = (await Mediator.Send(Llistat(magatzem: 0))).Data.ToList();
        var detallats = (await Mediator.Send(Llistat(magatzem: -1))).Data.ToList();

        Assert.Equal(new[] { (2, 5m) }, magatzem2.Select(r => (r.CodiMagatzem, r.Existencia)));
        Assert.Equal(new[] { (0, 15m) }, agrupats.Select(r => (r.CodiMagatzem, r.Existencia)));
        Assert.Equal(new[] { (1, 10m), (2, 5m) }, detallats.Select(r => (r.CodiMagatzem, r.Existencia)));
    }

    [Fact]
    public async Task Grouped_listing_keeps_to_the_ranges_and_shows_zero_stock_only_when_asked()
    {
        await TestDb.FamiliaAsync(Empresa, "F1");
        await TestDb.ArticleAsync(Empresa, "A1", familia: "F1");
        await TestDb.ArticleAsync(Empresa, "A2", familia: "F1");
        await TestDb.ArticleAsync(Empresa, "A3", familia: "F2");
        await TestDb.ArticleAsync(Empresa, "A4", familia: "F1");
        foreach (var codi in new[] { "A1", "A3", "A4" }) await TestDb.MovimentAsync(Empresa, 1, codi, 1, 1, Dia1);

        // A family range up to F1 drops A3 (family F2), and an article range up to A3 drops A4. Of
        // A1 and A2 only A1 has stock, so A2 appears, at 0, only when zero stock is asked for.
        var senseZero = (await Mediator.Send(Llistat(fam2: "F1", art2: "A3"))).Data.ToList();
        var ambZero = (await Mediator.Send(Llistat(zero: true, fam2: "F1", art2: "A3"))).Data.ToList();

        Assert.Equal(new[] { "A1" }, senseZero.Select(r => r.CodiArticle));
        Assert.Equal("Família F1", senseZero[0].NomFamilia);
        Assert.Equal(new[] { ("A1", 1m), ("A2", 0m) }, ambZero.Select(r => (r.CodiArticle, r.Existencia)));
    }

    [Fact]
    public async Task Serial_lot_listing_gives_a_row_per_lot_with_the_right_procedure()
    {
        await TestDb.ArticleAsync(Empresa, "A1");
        // Lot L1 has 4. L2 has 6 on Dia1 and 3 on Dia3, so 9 now and 6 up to DataFi = Dia2.
        await TestDb.MovimentAsync(Empresa, 1, "A1", 4, 1, Dia1, "L1");
        await TestDb.MovimentAsync(Empresa, 1, "A1", 6, 1, Dia1, "L2");
        await TestDb.MovimentAsync(Empresa, 1, "A1", 3, 1, Dia3, "L2");
        var req = new ObtenirLlistatInventariDetallatSerieLotTabularReq
        {
            CodiEmpresa = Empresa, CodiMagatzem = 1, CodiFamiliaIni = ".", CodiFamiliaFi = "ZZZ",
            CodiArticleIni = ".", CodiArticleFi = "ZZZZZZZZZZZZZZZ", DataFi = Dia2,
        };

        var actual = (await Mediator.Send(req)).Data.ToList();
        // The with-expression copies the request and changes only the inventory type.
        var aData = (await Mediator.Send(req with { CodiTipusInventari = TipusInventariEnum.InventariDataFi })).Data.ToList();

        Assert.Equal(new[] { ("L1", 4m), ("L2", 9m) }, actual.Select(r => (r.CodiNumSerieLot, r.Existencia)));
        Assert.Equal(new[] { ("L1", 4m), ("L2", 6m) }, aData.Select(r => (r.CodiNumSerieLot, r.Existencia)));
    }

    [Fact]
    public async Task A_failing_procedure_gives_a_failed_result_without_an_exception()
    {
        // With this initial family value the procedure fails. The handler turns that into a failed
        // result with null Data and the message for -1, and no exception reaches the test.
        var grouped = await Mediator.Send(Llistat(fam1: "MASSA LLARG"));
        // This request sets no company, warehouse or date, and only Succeeded is checked.
        var lots = await Mediator.Send(new ObtenirLlistatInventariDetallatSerieLotTabularReq { CodiFamiliaIni = "MASSA LLARG" });

        Assert.False(grouped.Succeeded);
        Assert.Null(grouped.Data);
        Assert.Equal(DbResultsMap.GetDbMessageMap(-1), grouped.Messages.Single());
        Assert.False(lots.Succeeded);
    }

    [Fact]
    public async Task Facade_combo_lists_of_the_session_company()
    {
        var empresa = TestHost.Empresa;
        // Warehouses and families are inserted out of code order. Warehouse 3 belongs to
        // AltraEmpresa and must not be listed.
        await TestDb.MagatzemAsync(empresa, 2);
        await TestDb.MagatzemAsync(empresa, 1);
        await TestDb.MagatzemAsync(AltraEmpresa, 3);
        await TestDb.FamiliaAsync(empresa, "F2");
        await TestDb.FamiliaAsync(empresa, "F1");
        await TestDb.FamiliaAsync(empresa, "F3");
        await TestDb.ArticleAsync(empresa, "A3", familia: "F3");
        await TestDb.ArticleAsync(empresa, "A2", familia: "F2");
        await TestDb.ArticleAsync(empresa, "A1", familia: "F1");
        var facade = _scope.Resolve<ILlistatInventariAgrupatArticlesFacade>();

        var magatzems = await facade.MagatzemCmbDataAsync();
        var families = await facade.FamiliaCmbDataAsync();
        // Only articles of families F1 to F2, so A3 of F3 is left out.
        var articles = await facade.ArticleCmbDataAsync("F1", "F2");

        // -1 and 0 come before the company's own warehouses, which follow in code order. -1 and 0
        // are the per-warehouse and summed choices that the grouped listing handles.
        Assert.Equal(new[] { -1, 0, 1, 2 }, magatzems.Select(m => m.CodiMagatzem));
        Assert.Equal(new[] { "F1", "F2", "F3" }, families.Select(f => f.CodiFamilia));
        Assert.Equal(new[] { "A1", "A2" }, articles.Select(a => a.CodiArticle));
    }
}
