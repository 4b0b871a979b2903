// Stand-in for the host ERP's session, DTO-marker and command-marker contracts.
namespace MyApp.Application.Features.SessioFeatures.Projections
{
    /// <summary>The signed-in session: company and sales channel.</summary>
    public class SessioDto
    {
        public int CodiEmpresa { get; set; }
        public string NomCanal { get; set; } = string.Empty;
    }
}

namespace MyApp.Application.Infrastructure.Auth
{
    using MyApp.Application.Features.SessioFeatures.Projections;

    public interface ISessioInfoService
    {
        SessioDto GetSessio();
    }
}

namespace MyApp.Application.Abstractions.Dtos
{
    public interface IDtoData { }
}

namespace MyApp.Application.Infrastructure.Interfaces.Commands
{
    public interface IFeatureReq { }

    public interface IEliminarRes { }
}
