// Stand-in for the host ERP's facade base class and its Autofac registration.
using System.Reflection;
using Autofac;
using Microsoft.AspNetCore.Http;
using MyApp.Application.Features.SessioFeatures.Projections;
using MyApp.Application.Infrastructure.Auth;

namespace MyApp.Facade.UI
{
    /// <summary>Base of the screens' facades: keeps the session of the signed-in user.</summary>
    public abstract class BaseFacade
    {
        protected readonly SessioDto sessioDto;

        protected BaseFacade(IServiceProvider provider, IHttpContextAccessor ctxAccessor, ISessioInfoService sessioInfoService) =>
            sessioDto = sessioInfoService?.GetSessio()!;
    }
}

namespace MyApp.Facade.UI.Infrastructure.DependencyInjection
{
    public static class FacadeRegistrationExtensions
    {
        /// <summary>Registers every class named *Facade of the assemblies as its interfaces.</summary>
        public static ContainerBuilder AddFacade(this ContainerBuilder builder, params Assembly[] assemblies)
        {
            builder.RegisterAssemblyTypes(assemblies.Distinct().ToArray())
                .Where(t => t.Name.EndsWith("Facade") && !t.IsAbstract)
                .AsImplementedInterfaces()
                .InstancePerLifetimeScope();
            return builder;
        }
    }
}
