/*
 * Drives the /articles page through the HostPage harness on fifteen articles of the session
 * company and one of AltraEmpresa. The tests check captions, code order, paging, the grid state
 * that the row buttons save and that reloadSettings restores, and the delete confirmation with its
 * toast. Every test renders ArticleGridView through Open and acts through HostPage.Act. Rows are
 * found by CSS class, and the article code is read from their second cell. Database effects are
 * checked with TestDb.
 */
using AngleSharp.Dom;
using Autofac;
using Bunit;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.Articles.StdGridPlugin.Pages;
using MyApp.Articles.StdSharedPlugin.State;
using MyApp.Common.Services;
using MyApp.Host.Services;

namespace MyApp.Articles.StdGridPlugin.Tests;

/// <summary>
/// The /articles page with the first commit's ArticleGrid, controller and facade, on articles the
/// test inserts for the session's company.
/// </summary>
public class ArticleScreenTests : IAsyncLifetime
{
    /// <summary>
    /// Company of the article A00, which the listing must leave out: the first page starts at A01.
    /// </summary>
    private const int AltraEmpresa = 904;
    private static readonly int Empresa = TestHost.Empresa;

    public async Task InitializeAsync()
    {
        await TestDb.ClearAsync(Empresa, AltraEmpresa);
        // Inserted from A12 down to A01, so the code order the grid shows cannot come from
        // insertion order. With B01 to B03 there are 15 rows, which a 10-row page splits into 10
        // and 5.
        for (var i = 12; i >= 1; i--) await TestDb.ArticleAsync(Empresa, $"A{i:00}");
        for (var i = 1; i <= 3; i++) await TestDb.ArticleAsync(Empresa, $"B{i:00}");
        await TestDb.ArticleAsync(AltraEmpresa, "A00");
    }

    public Task DisposeAsync() => Task.CompletedTask;

    private static IRenderedComponent<ArticleGridView> Open(HostPage page, string uri)
    {
        // As a navigation does, the page on view goes before the next one comes.
        page.Ctx.DisposeComponentsAsync().GetAwaiter().GetResult();
        page.Navigation.NavigateTo(uri);
        var view = page.Ctx.Render<ArticleGridView>();
        // The page loads its rows asynchronously, so this waits for the first row before Settle
        // and before any assertion reads the table.
        view.WaitForAssertion(() => Assert.NotEmpty(view.FindAll("tr.ads-grid-row")));
        HostPage.Settle(view);
        return view;
    }

    /// <summary>
    /// Cell 1 holds the code, after the leading column that the header check below also skips.
    /// </summary>
    private static List<string> Codes(IRenderedComponent<ArticleGridView> view) =>
        view.FindAll("tr.ads-grid-row").Select(r => r.Children[1].TextContent.Trim()).ToList();

    /// <summary>
    /// Single throws when the code is missing or appears twice, so each call also checks that the
    /// code is listed exactly once.
    /// </summary>
    private static IElement Row(IRenderedComponent<ArticleGridView> view, string codi) =>
        view.FindAll("tr.ads-grid-row").Single(r => r.Children[1].TextContent.Trim() == codi);

    /// <summary>
    /// Reads the article's key from the database to build the expected form URL. The cast needs the
    /// row to exist.
    /// </summary>
    private static async Task<Guid> IdOf(string codi) =>
        (Guid)(await TestDb.ScalarAsync("SELECT \"Id\" FROM \"Articles\" WHERE \"CodiEmpresa\" = @P0 AND \"CodiArticle\" = @P1", Empresa, codi))!;

    [Fact]
    public void Lists_the_session_company_articles_ordered_in_nine_columns()
    {
        using var page = new HostPage();
        var view = Open(page, "/articles");

        // Skip(1) drops the header of the leading column, which has no caption to compare.
        var captions = view.FindAll("tr.ads-grid-header th").Skip(1).Select(th => th.TextContent.Trim());
        Assert.Equal(new[] { "Codi", "Nom", "Unitat", "Família", "Tipus Iva", "Proveïdor", "Últim preu cost", "Existència", "Última compra" }, captions);
        Assert.Equal(Enumerable.Range(1, 10).Select(i => $"A{i:00}"), Codes(view));
        // Cell 9 is the ninth captioned column, Última compra, written as day/month/year.
        Assert.Equal("05/03/2026", Row(view, "A01").Children[9].TextContent.Trim());
        HostPage.Act(view, () => view.Find("button.ads-grid-next").Click());
        // Fifteen articles at ten per page leave A11, A12 and B01 to B03 for the second page.
        Assert.Equal(new[] { "A11", "A12", "B01", "B02", "B03" }, Codes(view));
    }

    [Fact]
    public async Task New_edit_and_clone_save_the_grid_state_and_open_the_article_form()
    {
        using var page = new HostPage();
        var view = Open(page, "/articles");
        // Sets the NomArticle filter-row value. The assertions below expect it to keep the twelve
        // A articles, so the second page holds A11 and A12.
        HostPage.Act(view, () => view.Find("input[data-field=NomArticle]").Change("Article A"));
        HostPage.Act(view, () => view.Find("button.ads-grid-next").Click());
        // Resolved from the page's scope to read what the row buttons saved.
        var state = page.Scope.Resolve<IArticleGridPageState>();

        HostPage.Act(view, () => Row(view, "A11").QuerySelector("button[name=tt-edit-model]")!.Click());
        Assert.EndsWith($"/article_form/{await IdOf("A11")}", page.Navigation.Uri);
        // Edit saved the page on view (index 1, the second page) and the filter value before
        // navigating to the form with the article's id.
        Assert.Equal(1, state.GridPageIndex);
        Assert.Equal("Article A", state.GridFilter!.Values["NomArticle"]);

        HostPage.Act(view, () => Row(view, "A12").QuerySelector("button[name=tt-clone-model]")!.Click());
        // Clone opens the same form for the row's id, with clone=true.
        Assert.EndsWith($"/article_form/{await IdOf("A12")}?clone=true", page.Navigation.Uri);

        // Resetting the index first shows that New writes the current page again and does not just
        // leave the value Edit saved.
        state.GridPageIndex = 0;
        HostPage.Act(view, () => view.Find("button[name=tt-new-model]").Click());
        // New opens the form with no id.
        Assert.EndsWith("/article_form/", page.Navigation.Uri);
        Assert.Equal(1, state.GridPageIndex);
    }

    [Fact]
    public void Reload_settings_restores_the_saved_filter_and_page_and_a_plain_visit_starts_afresh()
    {
        using var page = new HostPage();
        var view = Open(page, "/articles");
        HostPage.Act(view, () => view.Find("input[data-field=NomArticle]").Change("Article A"));
        HostPage.Act(view, () => view.Find("button.ads-grid-next").Click());
        // Editing a row saves the filtered second page as the grid state and leaves the page.
        HostPage.Act(view, () => view.FindAll("tr.ads-grid-row")[0].QuerySelector("button[name=tt-edit-model]")!.Click());

        // With reloadSettings=true the view reapplies the saved filter and page, so the filtered
        // second page (A11, A12) returns together with the filter text.
        var restored = Open(page, "/articles?reloadSettings=true");
        restored.WaitForAssertion(() => Assert.Equal(new[] { "A11", "A12" }, Codes(restored)));
        Assert.Equal("Article A", restored.Find("input[data-field=NomArticle]").GetAttribute("value"));

        // A plain visit applies no saved state: the first page of all articles and an empty
        // filter.
        var plain = Open(page, "/articles");
        Assert.Equal(Enumerable.Range(1, 10).Select(i => $"A{i:00}"), Codes(plain));
        Assert.True(string.IsNullOrEmpty(plain.Find("input[data-field=NomArticle]").GetAttribute("value")));
    }

    [Fact]
    public async Task Delete_asks_first_and_Si_deletes_shows_the_toast_and_reloads()
    {
        using var page = new HostPage();
        var view = Open(page, "/articles");
        var toasts = page.Scope.Resolve<AdsToastService>().Toasts;

        HostPage.Act(view, () => Row(view, "A01").QuerySelector("button[name=tt-delete-model]")!.Click());
        Assert.Equal("Vol eliminar aquest registre?", view.Find(".ads-popup-body").TextContent.Trim());
        // The secondary button answers no: the popup closes and A01 stays in the grid.
        HostPage.Act(view, () => view.Find(".ads-popup-secondary").Click());
        Assert.Empty(view.FindAll(".ads-popup"));
        Assert.Contains("A01", Codes(view));

        HostPage.Act(view, () => Row(view, "A01").QuerySelector("button[name=tt-delete-model]")!.Click());
        // The primary button confirms the delete.
        HostPage.Act(view, () => view.Find(".ads-popup-primary").Click());

        // A02 coming first after the reload means A01 has left the grid. The success toast carries
        // the message mapped from result code 1.
        view.WaitForAssertion(() => Assert.Equal("A02", Codes(view)[0]));
        Assert.Empty(view.FindAll(".ads-popup"));
        Assert.Equal((DbResultsMap.GetDbMessageMap(1), AdsToastLevel.Success), Assert.Single(toasts));
        Assert.Equal(0, await TestDb.CountArticlesAsync(Empresa, "A01"));
    }

    [Fact]
    public async Task Deleting_an_article_that_movements_use_shows_the_refusal_and_keeps_the_row()
    {
        // A movement that refers to A01 makes the delete refuse.
        await TestDb.MovimentAsync(Empresa, 1, "A01", 1, 1, new DateTime(2026, 1, 1));
        using var page = new HostPage();
        var view = Open(page, "/articles");

        HostPage.Act(view, () => Row(view, "A01").QuerySelector("button[name=tt-delete-model]")!.Click());
        HostPage.Act(view, () => view.Find(".ads-popup-primary").Click());

        var toasts = page.Scope.Resolve<AdsToastService>().Toasts;
        view.WaitForAssertion(() => Assert.Single(toasts));
        var toast = toasts[0];
        Assert.Equal(AdsToastLevel.Error, toast.Level);
        // The error toast is not the generic message mapped from -1, so the refusal reason reaches
        // the user, while the row and the database article both stay.
        Assert.NotEqual(DbResultsMap.GetDbMessageMap(-1), toast.Message);
        Assert.Contains("A01", Codes(view));
        Assert.Equal(1, await TestDb.CountArticlesAsync(Empresa, "A01"));
    }
}
