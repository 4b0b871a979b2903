// Stand-in for the host ERP's session service: the company and channel come from the settings.
using MyApp.Application.Features.SessioFeatures.Projections;
using MyApp.Application.Infrastructure.Auth;

namespace MyApp.Host.Services;

public class SessioInfoService : ISessioInfoService
{
    private readonly SessioDto _sessio;

    public SessioInfoService(IConfiguration configuration) =>
        _sessio = configuration.GetSection("Sessio").Get<SessioDto>() ?? new SessioDto();

    public SessioDto GetSessio() => _sessio;
}
