// Stand-in for the host ERP's start-up: the services and the Autofac container it gives the plug-in.
using Autofac;
using Autofac.Extensions.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using MyApp.Application.Infrastructure.Auth;
using MyApp.Articles.StdGridPlugin;
using MyApp.BlazorServer.Abstractions;
using MyApp.Common.Services;
using MyApp.CommonPlugin;
using MyApp.Host.Services;
using MyApp.NavigationPlugin.Abstractions;
using MyApp.ReportPlugin.Abstractions;
using MyAppExt.Db.Contexts;

namespace MyApp.Host;

public static class HostSetup
{
    /// <summary>
    /// The host's builder: Blazor Server, the framework services and an Autofac container with
    /// the plug-in's module and the host's registrations. Program and the tests both start here.
    /// </summary>
    public static WebApplicationBuilder CreateBuilder(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory,
        });
        builder.Services.AddRazorComponents().AddInteractiveServerComponents();
        builder.Services.AddLocalization();
        builder.Services.AddHttpContextAccessor();
        builder.Services.AddDbContextFactory<ExtendedAppDbContext>(options =>
            options.UseFirebird(builder.Configuration.GetConnectionString("Firebird")!));

        builder.Host.UseServiceProviderFactory(new AutofacServiceProviderFactory());
        builder.Host.ConfigureContainer<ContainerBuilder>(container => RegisterHost(container, builder.Configuration));
        return builder;
    }

    private static void RegisterHost(ContainerBuilder builder, IConfiguration configuration)
    {
        builder.RegisterModule<PluginModule>();

        builder.RegisterGeneric(typeof(GenericPluginProvider<>)).SingleInstance();
        builder.RegisterAssemblyTypes(typeof(PluginModule).Assembly)
            .AssignableTo<INavigationPlugin>().As<INavigationPlugin>().SingleInstance();
        builder.RegisterType<ArticleReportPlugin>().As<IArticleReportPlugin>().SingleInstance();

        builder.Register(_ => new SessioInfoService(configuration)).As<ISessioInfoService>().SingleInstance();
        builder.RegisterType<AdsToastService>().AsSelf().As<IAdsToastService>().InstancePerLifetimeScope();
        builder.RegisterType<CurrentUserInfoService>().InstancePerLifetimeScope();
        builder.RegisterType<ApiHttp>().InstancePerLifetimeScope();
        builder.RegisterType<NotificationService>().InstancePerLifetimeScope();
    }
}
