using Microsoft.AspNetCore.Components;

namespace MyApp.Articles.StdGridPlugin;

/// <summary>
/// Aquesta classe simplement serveix per crear la classe _Imports.razor
/// </summary>
public partial class _Imports : ComponentBase
{
}
