// Stand-in for the host's confirmation popups (MyApp.BlazorComponents.DialogsWindows).
using Microsoft.AspNetCore.Components;

namespace MyApp.BlazorComponents.DialogsWindows;

/// <summary>Asks to confirm a delete: header, body text, yes/no buttons.</summary>
public class AdsDeleteMessagePopup : AdsPopupBase { }

/// <summary>A message popup whose body can also hold child content, with a given width.</summary>
public class AdsMessagePopup : AdsPopupBase
{
    [Parameter] public string? Width { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    protected override string? PopupWidth => Width;
    protected override RenderFragment? Body => ChildContent;
}
