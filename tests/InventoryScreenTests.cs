/*
 * Renders the two inventory listing components in the HostPage harness over a fixed stock of four
 * articles in two families and two warehouses. Two shared bodies run for both listings.
 * FilterAndSearch checks the initial combo values, that the inventory type enables the date, that
 * the article combo follows the chosen family, and the rows and per-family cost sums a search
 * returns. Print checks that printing needs selected rows, then checks the options popup and the
 * report built from those rows. Open waits until the warehouse combo shows its initial value
 * before any test acts.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using MyApp.Articles.StdGridPlugin.Components;

namespace MyApp.Articles.StdGridPlugin.Tests;

/// <summary>
/// The two inventory listings of /llistat_inventari, with the first commit's components,
/// controllers and facades, on stock the test inserts for the session's company.
/// </summary>
public class InventoryScreenTests : IAsyncLifetime
{
    private static readonly int Empresa = TestHost.Empresa;
    private static readonly DateTime Dia = new(2026, 1, 10);

    public async Task InitializeAsync()
    {
        await TestDb.ClearAsync(Empresa);
        await TestDb.MagatzemAsync(Empresa, 1);
        await TestDb.MagatzemAsync(Empresa, 2);
        await TestDb.FamiliaAsync(Empresa, "F1");
        await TestDb.FamiliaAsync(Empresa, "F2");
        await TestDb.ArticleAsync(Empresa, "A1", familia: "F1");
        await TestDb.ArticleAsync(Empresa, "A2", familia: "F1");
        await TestDb.ArticleAsync(Empresa, "B1", familia: "F2");
        await TestDb.ArticleAsync(Empresa, "Z1", familia: "F2");
        // Worked sums of PreuCost: A1's lots give 4x2 + 6x2 = 20 and A2 gives 4x1.5 = 6, so F1
        // totals 26. B1 in warehouse 2 gives 3x5 = 15 for F2. Z1 has no movement, so it shows only
        // with zero stock.
        await TestDb.MovimentAsync(Empresa, 1, "A1", 4, 2, Dia, "L1");
        await TestDb.MovimentAsync(Empresa, 1, "A1", 6, 2, Dia, "L2");
        await TestDb.MovimentAsync(Empresa, 1, "A2", 4, 1.5m, Dia);
        await TestDb.MovimentAsync(Empresa, 2, "B1", 3, 5, Dia);
    }

    public Task DisposeAsync() => Task.CompletedTask;

    private static IRenderedComponent<T> Open<T>(HostPage page) where T : IComponent
    {
        var listing = page.Ctx.Render<T>();
        // The warehouse combo showing -1 is the sign that the initial filter has loaded.
        listing.WaitForAssertion(() => Assert.Equal("-1 Tots els Magatzems Detallats", ComboText(listing, "magatzem_combobox")));
        HostPage.Settle(listing);
        return listing;
    }

    private static string ComboText<T>(IRenderedComponent<T> listing, string id) where T : IComponent =>
        listing.Find($"#{id} input.ads-combobox-text").GetAttribute("value")!.Trim();

    private static void Choose<T>(IRenderedComponent<T> listing, string id, string codi) where T : IComponent
    {
        HostPage.Act(listing, () => listing.Find($"#{id} button.ads-combobox-toggle").Click());
        // The item is picked by the code in its first cell.
        HostPage.Act(listing, () => listing.FindAll($"#{id} tr.ads-combobox-item").First(r => r.Children[0].TextContent.Trim() == codi).Click());
        // The drop-down closes only once the selection handler has reloaded the articles.
        listing.WaitForAssertion(() => Assert.Empty(listing.FindAll($"#{id} tr.ads-combobox-item")));
    }

    private static void Click<T>(IRenderedComponent<T> listing, string text) where T : IComponent =>
        HostPage.Act(listing, () => listing.FindAll("button").First(b => b.TextContent.Trim() == text).Click());

    private static List<string> Rows<T>(IRenderedComponent<T> listing, int column) where T : IComponent =>
        listing.FindAll("tr.ads-grid-row").Select(r => r.Children[column].TextContent.Trim()).ToList();

    /// <summary>
    /// tipusAmbData is the radio index that enables the date for the listing: 2 for the grouped
    /// one, 1 for serial/lot. rows are the expected codes in column 3, and lots the values in
    /// column 5, with an empty array skipping that check.
    /// </summary>
    private static void FilterAndSearch<T>(int tipusAmbData, string[] rows, string[] lots) where T : IComponent
    {
        using var page = new HostPage();
        var listing = Open<T>(page);

        // The initial ranges run from the company's first to its last family and article.
        Assert.Equal(("F1 Família F1", "F2 Família F2"), (ComboText(listing, "familiaini_combobox"), ComboText(listing, "familiafi_combobox")));
        Assert.Equal(("A1 Article A1", "Z1 Article Z1"), (ComboText(listing, "articleini_combobox"), ComboText(listing, "articlefi_combobox")));
        var tipus = listing.FindAll("#tipusinventari_radio label");
        Assert.Equal(new[] { "Actual", "Inventari a data fi", "Tancament de data" }, tipus.Select(l => l.TextContent.Trim()));
        Assert.True(listing.Find("#tipusinventari_radio input").HasAttribute("checked"));
        Assert.True(listing.Find("#datafi_dateedit").HasAttribute("disabled"));
        // A dated inventory type enables DataFi. Going back to the first type, Actual, makes the
        // search use current stock.
        HostPage.Act(listing, () => listing.FindAll("#tipusinventari_radio input")[tipusAmbData].Change(true));
        Assert.False(listing.Find("#datafi_dateedit").HasAttribute("disabled"));
        HostPage.Act(listing, () => listing.FindAll("#tipusinventari_radio input")[0].Change(true));

        // Choosing F2 as the initial family limits the article combo to F2's articles. The toggle
        // is clicked again to close it, and F1 is chosen back so the search covers both families.
        Choose(listing, "familiaini_combobox", "F2");
        HostPage.Act(listing, () => listing.Find("#articleini_combobox button.ads-combobox-toggle").Click());
        listing.WaitForAssertion(() => Assert.Equal(new[] { "B1", "Z1" },
            listing.FindAll("#articleini_combobox tr.ads-combobox-item").Select(r => r.Children[0].TextContent.Trim())));
        HostPage.Act(listing, () => listing.Find("#articleini_combobox button.ads-combobox-toggle").Click());
        Choose(listing, "familiaini_combobox", "F1");

        Click(listing, "Buscar");
        // Z1 has no stock, so it is not listed. The serial/lot listing shows A1 once per lot and a
        // blank lot for articles without one.
        listing.WaitForAssertion(() => Assert.Equal(rows, Rows(listing, 3)));
        if (lots.Length > 0) Assert.Equal(lots, Rows(listing, 5));
        var sums = listing.FindAll("tr.ads-grid-group .ads-grid-summary[data-field=PreuCost]").Select(s => s.TextContent);
        // One group footer per family, in N4 format: 26 for F1 and 15 for F2.
        Assert.Collection(sums, f1 => Assert.Contains(26m.ToString("N4"), f1), f2 => Assert.Contains(15m.ToString("N4"), f2));

        // With zero stock asked for, the next search also lists Z1.
        HostPage.Act(listing, () => listing.Find("#veureexistenciazero_checkbox").Change(true));
        Click(listing, "Buscar");
        listing.WaitForAssertion(() => Assert.Contains("Z1", Rows(listing, 3)));
    }

    private static void Print<T>(string[] opcions, string title) where T : IComponent
    {
        using var page = new HostPage();
        var listing = Open<T>(page);
        Click(listing, "Buscar");
        listing.WaitForAssertion(() => Assert.NotEmpty(listing.FindAll("tr.ads-grid-row")));
        HostPage.Settle(listing);
        var imprimir = () => listing.FindAll("button").First(b => b.TextContent.Trim() == "Imprimir");
        // Printing stays disabled until at least one row is selected.
        Assert.True(imprimir().HasAttribute("disabled"));

        HostPage.Act(listing, () => listing.FindAll("input.ads-grid-select")[0].Change(true));
        HostPage.Act(listing, () => listing.FindAll("input.ads-grid-select")[1].Change(true));
        Assert.False(imprimir().HasAttribute("disabled"));
        HostPage.Act(listing, () => imprimir().Click());
        // Each listing offers its own print options. The first, preselected, is the one the report
        // shows below.
        Assert.Equal(opcions, listing.FindAll(".ads-popup .dx-radio-item").Select(l => l.TextContent.Trim()));
        HostPage.Act(listing, () => listing.Find(".ads-popup-secondary").Click());
        Assert.Empty(listing.FindAll(".ads-popup"));

        HostPage.Act(listing, () => imprimir().Click());
        HostPage.Act(listing, () => listing.Find(".ads-popup-primary").Click());
        // The title ends with the inventory type used, Actual.
        listing.WaitForAssertion(() => Assert.Equal($"{title} - Actual -", listing.Find(".report-title").TextContent.Trim()));
        Assert.Empty(listing.FindAll(".ads-popup"));
        // The selection line repeats the initial ranges, warehouse -1 and today's date as Fins
        // Data.
        Assert.Equal(new[]
        {
            $"Selecció de valors: Des de F1 a F2 De: A1 a Z1 Magatzem: Tots els Magatzems Detallats  Fins Data: {DateTime.Today:dd/MM/yyyy}",
            "Canal de proves",
        }, listing.FindAll(".report-header-line").Select(l => l.TextContent));
        Assert.Equal(opcions[0], listing.Find(".report-print-type").TextContent.Trim());
        // Only the two selected rows are printed.
        Assert.Equal(2, listing.FindAll("table.report-rows tbody tr").Count);

        HostPage.Act(listing, () => listing.Find(".ads-report-popup-close").Click());
        Assert.Empty(listing.FindAll(".ads-report-popup"));
    }

    [Fact]
    public void Grouped_listing_starts_from_the_initial_filter_and_shows_stock_grouped_by_family() =>
        FilterAndSearch<LlistatInventariAgrupatArticles>(2, new[] { "A1", "A2", "B1" }, Array.Empty<string>());

    [Fact]
    public void Serial_lot_listing_starts_from_the_initial_filter_and_shows_a_row_per_lot() =>
        FilterAndSearch<LlistatInventariDetallatSerieLot>(1, new[] { "A1", "A1", "A2", "B1" }, new[] { "L1", "L2", "", "" });

    [Fact]
    public void Grouped_listing_prints_the_selected_rows() =>
        Print<LlistatInventariAgrupatArticles>(new[] { "Caixa", "DataTable" }, "Inventari per Article Valorat a Preu Cost Mig");

    [Fact]
    public void Serial_lot_listing_prints_the_selected_rows_in_its_detailed_report() =>
        Print<LlistatInventariDetallatSerieLot>(new[] { "Llistat", "Model1" }, "Inventari detall Sèrie/Lot Valorat a Preu Cost Mig");
}
