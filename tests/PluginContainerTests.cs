/*
 * Tests that the host wires the plugin into the app. One Autofac lifetime scope resolves the
 * plugin's controllers, facades, MediatR handlers and mapper, and its page state is shared within
 * a scope but not across scopes. A bunit render of MainLayout lists the plugin's menu links. A
 * separately built app with one extra fragment plugin checks that PluginListModel lists that
 * plugin and raises PropertyChanged when the assembly's hot reload handler runs. The first two
 * tests share the lazily built TestHost.App, while the third builds and disposes its own.
 */
using System.ComponentModel;
using System.Reflection;
using System.Reflection.Metadata;
using Autofac;
using Autofac.Extensions.DependencyInjection;
using AutoMapper;
using Bunit;
using MediatR;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Articles.StdGridPlugin.Controllers;
using MyApp.Articles.StdGridPlugin.Facades;
using MyApp.Articles.StdSharedPlugin.State;
using MyApp.Host.Components;
using MyApp.HtmlFragmentPlugin.Abstractions;

namespace MyApp.Articles.StdGridPlugin.Tests;

public class PluginContainerTests
{
    /// <summary>
    /// An empty implementation, so the test can register one known instance and check it by
    /// reference.
    /// </summary>
    private sealed class FragmentPlugin : IHtmlFragmentPlugin { }

    [Fact]
    public void PluginModule_resolves_controllers_facades_handlers_mapper_and_one_page_state_per_scope()
    {
        using var scope = TestHost.App.Services.GetAutofacRoot().BeginLifetimeScope();
        Assert.NotNull(scope.Resolve<NavigationManager>());
        Assert.IsType<ArticleGridController>(scope.Resolve<IArticleGridController>());
        Assert.IsType<LlistatInventariAgrupatArticlesController>(scope.Resolve<ILlistatInventariAgrupatArticlesController>());
        Assert.IsType<LlistatInventariDetallatSerieLotController>(scope.Resolve<ILlistatInventariDetallatSerieLotController>());
        Assert.IsType<ArticleGridFacade>(scope.Resolve<IArticleGridFacade>());
        Assert.IsType<LlistatInventariAgrupatArticlesFacade>(scope.Resolve<ILlistatInventariAgrupatArticlesFacade>());
        Assert.IsType<LlistatInventariDetallatSerieLotFacade>(scope.Resolve<ILlistatInventariDetallatSerieLotFacade>());
        Assert.NotNull(scope.Resolve<IMediator>());
        Assert.NotNull(scope.Resolve<IMapper>());

        // Collects each closed IRequestHandler<,> interface implemented in the plugin assembly;
        // Distinct counts an interface once even if several types implement it.
        var handlerInterfaces = typeof(PluginModule).Assembly.GetTypes()
            .SelectMany(t => t.GetInterfaces())
            .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IRequestHandler<,>))
            .Distinct().ToList();
        // Pinned at four, so adding or removing a handler means updating this count.
        Assert.Equal(4, handlerInterfaces.Count);
        Assert.All(handlerInterfaces, i => Assert.NotNull(scope.Resolve(i)));

        var pageState = scope.Resolve<IArticleGridPageState>();
        // The same instance twice in one scope and a different one in another shows a per-scope
        // lifetime.
        Assert.Same(pageState, scope.Resolve<IArticleGridPageState>());
        using var otherScope = TestHost.App.Services.GetAutofacRoot().BeginLifetimeScope();
        Assert.NotSame(pageState, otherScope.Resolve<IArticleGridPageState>());
    }

    [Fact]
    public void Host_menu_lists_the_plugin_navigation_items()
    {
        using var scope = TestHost.App.Services.CreateScope();
        using var ctx = new BunitContext();
        // Services that bunit doesn't register itself come from the host scope.
        ctx.Services.AddFallbackServiceProvider(scope.ServiceProvider);

        var layout = ctx.Render<MainLayout>(p => p.Add(l => l.Body, (RenderFragment)(b => b.AddContent(0, "pàgina"))));

        var links = layout.FindAll("nav a").Select(a => (a.GetAttribute("href")!, a.TextContent.Trim())).ToList();
        // Assert.Equal compares the sequences in order, so the menu order is checked too.
        Assert.Equal(new[] { ("articles", "Articles"), ("llistat_inventari", "Llistat d'inventari") }, links);
    }

    [Fact]
    public void PluginListModel_lists_fragment_plugins_and_reports_hot_reload_updates()
    {
        var plugin = new FragmentPlugin();
        using var app = TestHost.Build(builder => builder.RegisterInstance<IHtmlFragmentPlugin>(plugin));
        var model = app.Services.GetRequiredService<PluginListModel<IHtmlFragmentPlugin>>();
        Assert.Same(plugin, Assert.Single(model.Plugins));

        var changed = new List<string?>();
        model.PropertyChanged += (_, e) => changed.Add(e.PropertyName);
        // As the runtime does after a hot reload update.
        var handler = typeof(PluginModule).Assembly.GetCustomAttribute<MetadataUpdateHandlerAttribute>()!.HandlerType;
        // Passes null for the updated types, as when the runtime doesn't say which changed.
        handler.GetMethod("UpdateApplication", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)!
            .Invoke(null, new object?[] { null });

        // Exactly one notification, for Plugins.
        Assert.Equal(new[] { nameof(model.Plugins) }, changed);
    }
}
