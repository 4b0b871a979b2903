// Stand-in for the host ERP's Blazor view-controller contracts (MyApp.BlazorServer.Abstractions).
using DevExpress.Blazor;
using DevExpress.Data.Linq;
using MyApp.Common.Enums;

namespace MyApp.BlazorServer.Abstractions
{
    /// <summary>Marker of the host's page components.</summary>
    public interface IBaseComponent { }

    /// <summary>Host service injected by the pages; the plug-in calls none of its members.</summary>
    public class CurrentUserInfoService { }

    /// <summary>Host HTTP client service injected by the pages; the plug-in calls none of its members.</summary>
    public class ApiHttp { }

    /// <summary>Host notification service injected by the pages; the plug-in calls none of its members.</summary>
    public class NotificationService { }
}

namespace MyApp.BlazorServer.Abstractions.ViewControllers
{
    /// <summary>A grid screen: data source, keys, loading flag and translations.</summary>
    public interface IBaseGridController
    {
        EntityInstantFeedbackSource DataSource { get; set; }
        IReadOnlyList<string?> KeyFieldNames { get; set; }
        IGrid? GridRef { get; set; }
        bool IsLoadingGrid { get; set; }
        event Action? OnStateChanged;
        Task InitGridAsync();
        string BuscarTrad(string trad);
    }

    public interface IAltaGridController
    {
        bool CanAltaRecord();
        Task AltaModelAsync();
    }

    public interface IModificarGridController
    {
        bool CanModificarRecord();
        Task ModificarModelAsync(object model);
    }

    public interface IEliminarGridController
    {
        bool MostrarEliminarModelPopupVisible { get; set; }
        bool CanEliminarRecord();
        Task EliminarModelAsync(object model);
        Task OnAcceptEliminarModelAsync();
        Task OnRejectEliminarModelAsync();
    }

    public interface IClonarGridController
    {
        bool CanClonarRecord();
        Task ClonarModelAsync(object model);
    }

    /// <summary>A screen that prints a report of the selected rows, after asking the print type.</summary>
    public interface IBaseReportController
    {
        IList<TipusImpresioEnum> OpcionsImpresio { get; }
        TipusImpresioEnum OpcioImpresioSel { get; set; }
        bool IsMostrarReportValidationPopupVisible { get; set; }
        bool IsReportPopupVisible { get; set; }
        bool GetIsImprimirModelButtonEnabled();
        Task MostrarReportValidationPopupAsync();
        Task OnAcceptMostrarReportAsync();
        Task OnRejectMostrarReportAsync();
        Task OnTancarReportAsync();
    }

    /// <summary>State of an interval filter; the plug-in only keeps a list of them.</summary>
    public class EstatFilterInterval { }
}
