// Stand-in for the host ERP's program: starts the plug-in's pages in a Blazor Server app.
using MyApp.Articles.StdGridPlugin;
using MyApp.Host;
using MyApp.Host.Components;

var builder = HostSetup.CreateBuilder(args);
// The host runs from its build output, whatever the environment.
builder.WebHost.UseStaticWebAssets();
var app = builder.Build();

app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies(typeof(PluginModule).Assembly);

app.Lifetime.ApplicationStarted.Register(() =>
    Console.WriteLine($"Obriu {string.Join(", ", app.Urls)}/articles o /llistat_inventari al navegador."));
app.Run();
