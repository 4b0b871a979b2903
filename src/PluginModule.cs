using Autofac;
using AutoMapper.Contrib.Autofac.DependencyInjection;
using MediatR.Extensions.Autofac.DependencyInjection;
using MediatR.Extensions.Autofac.DependencyInjection.Builder;
using MyApp.Articles.StdGridPlugin.Controllers;
using MyApp.Articles.StdSharedPlugin.State;
using MyApp.CommonPlugin;
using MyApp.CompositionRoot.DependencyInjection;
using MyApp.Facade.UI.Infrastructure.DependencyInjection;
using MyApp.FormPlugin.Abstractions;
using MyApp.HtmlFragmentPlugin.Abstractions;
using MyAppExt.Db.Contexts;

namespace MyApp.Articles.StdGridPlugin;

/// <summary>
/// Plugin module: registers page implementation and dependencies.
/// </summary>
public sealed class PluginModule : Autofac.Module
{
    /// <summary>
    /// Registers the plugin's providers, controllers, facade, mapper, data module, MediatR handlers
    /// and page state. The data module is registered after AutoMapper, as the existing comment
    /// requires.
    /// </summary>
    protected override void Load(ContainerBuilder builder)
    {
        // Plugins framework
        builder.RegisterType<GenericPluginProvider<IHtmlFragmentPlugin>>().SingleInstance();
        builder.RegisterType<GenericPluginProvider<IFormPlugin>>().SingleInstance();
        builder.RegisterType<HotReloadPluginProvider<IHtmlFragmentPlugin>>().SingleInstance();
        builder.RegisterType<PluginListModel<IHtmlFragmentPlugin>>().SingleInstance();

        // Controllers are transient, so each resolution gets a fresh instance with no shared state
        // between pages.
        builder.RegisterType<ArticleGridController>().As<IArticleGridController>().InstancePerDependency();
        builder.RegisterType<LlistatInventariAgrupatArticlesController>().As<ILlistatInventariAgrupatArticlesController>().InstancePerDependency();
        builder.RegisterType<LlistatInventariDetallatSerieLotController>().As<ILlistatInventariDetallatSerieLotController>().InstancePerDependency();

        // Register Facade
        builder.AddFacade(ThisAssembly, ThisAssembly);

        // Registra Mapper
        builder.RegisterAutoMapper(ThisAssembly);

        //!! Quan volem implementar que el context sigui l'extès m'he d'asegurar de:
        //1.- Que tots els models de EF es posin dins el contexte EXTES del projecte AppExtDb
        //2.- Que el meu projecte/projectes de plugins on està el inyectat el DotnetsvcsModule
        //    només tinguin referenciat l'Assembly del projecte d'AppExtDb.

        //Evitem modular-nos amb AppDbExtContext: S'ha de fer després de haver registrat automapper
        builder.RegisterModule(new DotnetsvcsModule<ExtendedAppDbContext>(ThisAssembly, ThisAssembly));

        // Registra el servei MediatR amb l'ensamblatge actual i genèriques obertes registrades
        MediatRConfiguration mediatRConfig = MediatRConfigurationBuilder
        .Create(ThisAssembly)
        .WithAllOpenGenericHandlerTypesRegistered()
        .Build();

        // Handlers in this assembly, open generic ones included, become reachable through MediatR
        // only after this call.
        builder.RegisterMediatR(mediatRConfig);

        // One page state per lifetime scope, so components resolved in the same scope share it.
        builder.RegisterType<ArticleGridPageState>()
            .As<IArticleGridPageState>()
            .InstancePerLifetimeScope();
    }
}
