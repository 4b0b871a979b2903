namespace MyApp.Articles.StdGridPlugin.Components;

/// <summary>
/// Inventory date range of the listing pages.
/// </summary>
public class FiltreInventari
{
    public DateTime? DataInventariDesde { get; set; }
    public DateTime? DataInventariHasta { get; set; }
}
