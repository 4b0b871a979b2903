// Stand-in for the host ERP's composition root (MyApp.CompositionRoot): the Autofac module of the Dotnetsvcs data access.
using System.Reflection;
using Autofac;
using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.Svc.Abstractions;
using Microsoft.EntityFrameworkCore;
using MyApp.Application.Features.ArticleFeatures.Services;
using MyApp.Application.Features.FamiliaFeatures.Services;
using MyApp.Application.Features.MagatzemFeatures.Services;
using MyApp.Application.Infrastructure.Services;

namespace MyApp.CompositionRoot.DependencyInjection
{
    /// <summary>
    /// Registers the context wrappers over TDbContext (whose IDbContextFactory the host registers),
    /// the projection factory, the assemblies' projections (classes named *Proj, as their interfaces)
    /// and the services that read warehouses, families, articles and entity keys.
    /// </summary>
    public class DotnetsvcsModule<TDbContext>(Assembly assembly, Assembly otherAssembly) : Autofac.Module
        where TDbContext : DbContext
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<DbCtxWrapperFactory<TDbContext>>().As<IDbCtxWrapperFactory>();
            builder.RegisterGeneric(typeof(ProjectionFactory<>)).As(typeof(IProjectionFactory<>));
            builder.RegisterAssemblyTypes(new[] { assembly, otherAssembly }.Distinct().ToArray())
                .Where(t => t.Name.EndsWith("Proj")).AsImplementedInterfaces();
            builder.RegisterType<ObtenirMagatzemsSvc>().As<IObtenirMagatzemsSvc>();
            builder.RegisterType<ObtenirFamiliesSvc>().As<IObtenirFamiliesSvc>();
            builder.RegisterType<ObtenirArticlesSvc>().As<IObtenirArticlesSvc>();
            builder.RegisterType<EntityPkeysSvc>().As<IEntityPkeysSvc>();
        }
    }
}
