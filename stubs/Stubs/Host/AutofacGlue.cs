// Stand-in for the Autofac glue of MediatR and AutoMapper (MediatR.Extensions.Autofac.DependencyInjection,
// AutoMapper.Contrib.Autofac.DependencyInjection), which are not served.
using System.Reflection;
using Autofac;
using AutoMapper;
using MediatR;
using MediatR.Extensions.Autofac.DependencyInjection.Builder;

namespace MediatR.Extensions.Autofac.DependencyInjection.Builder
{
    /// <summary>Which assemblies' handlers MediatR gets, open generic ones included or not.</summary>
    public class MediatRConfiguration
    {
        public MediatRConfiguration(Assembly[] handlersFromAssemblies, bool registerOpenGenericHandlers)
        {
            HandlersFromAssemblies = handlersFromAssemblies;
            RegisterOpenGenericHandlers = registerOpenGenericHandlers;
        }

        public Assembly[] HandlersFromAssemblies { get; }
        public bool RegisterOpenGenericHandlers { get; }
    }

    public class MediatRConfigurationBuilder
    {
        private readonly Assembly[] _assemblies;
        private bool _openGenerics;

        private MediatRConfigurationBuilder(Assembly[] assemblies) => _assemblies = assemblies;

        public static MediatRConfigurationBuilder Create(params Assembly[] assemblies) => new(assemblies);

        public MediatRConfigurationBuilder WithAllOpenGenericHandlerTypesRegistered()
        {
            _openGenerics = true;
            return this;
        }

        public MediatRConfiguration Build() => new(_assemblies, _openGenerics);
    }
}

namespace MediatR.Extensions.Autofac.DependencyInjection
{
    public static class MediatRRegistrationExtensions
    {
        /// <summary>
        /// The stub scans only these three interfaces; the Autofac extension also registers stream
        /// handlers, pre- and post-processors and exception handlers and actions.
        /// </summary>
        private static readonly Type[] HandlerInterfaces =
        {
            typeof(IRequestHandler<,>), typeof(IRequestHandler<>), typeof(INotificationHandler<>),
        };

        /// <summary>Registers MediatR's mediator and every handler of the configured assemblies, internal ones too.</summary>
        public static ContainerBuilder RegisterMediatR(this ContainerBuilder builder, MediatRConfiguration configuration)
        {
            builder.Register(c => new Mediator(c.Resolve<IServiceProvider>()))
                .As<IMediator>().As<ISender>().As<IPublisher>()
                .InstancePerLifetimeScope();

            foreach (var type in configuration.HandlersFromAssemblies.SelectMany(a => a.GetTypes())
                         .Where(t => t.IsClass && !t.IsAbstract))
            {
                var handlerInterfaces = type.GetInterfaces()
                    .Where(i => i.IsGenericType && HandlerInterfaces.Contains(i.GetGenericTypeDefinition()))
                    .ToArray();
                if (handlerInterfaces.Length == 0) continue;

                if (type.IsGenericTypeDefinition)
                {
                    if (configuration.RegisterOpenGenericHandlers)
                        builder.RegisterGeneric(type).AsImplementedInterfaces().InstancePerDependency();
                }
                else
                {
                    builder.RegisterType(type).As(handlerInterfaces).InstancePerDependency();
                }
            }
            return builder;
        }
    }
}

namespace AutoMapper.Contrib.Autofac.DependencyInjection
{
    public static class AutoMapperRegistrationExtensions
    {
        /// <summary>Registers an IMapper built from the assemblies' profiles.</summary>
        public static ContainerBuilder RegisterAutoMapper(this ContainerBuilder builder, params Assembly[] assemblies)
        {
            // The stub registers just the configuration and the mapper; the contrib package also
            // registers the assemblies' value resolvers, type converters and mapping actions, and
            // exposes the configuration as IConfigurationProvider.
            builder.Register(_ => new MapperConfiguration(cfg => cfg.AddMaps(assemblies)))
                .AsSelf().SingleInstance();
            builder.Register(c => c.Resolve<MapperConfiguration>().CreateMapper(c.Resolve))
                .As<IMapper>().InstancePerLifetimeScope();
            return builder;
        }
    }
}
