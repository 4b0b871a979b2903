/*
 * Carries one row of the inventory listing that is detailed by serial or lot number. It has the
 * same fields as the row grouped by article, plus CodiNumSerieLot, and its strings default to
 * empty rather than null.
 */
namespace MyApp.Articles.StdSharedPlugin.Data.Responses;

/// <summary>
/// Row of the inventory listing detailed by serial or lot number.
/// </summary>
public class ObtenirLlistatInventariDetallatSerieLotTabularRes
{
    public int CodiEmpresa { get; set; }
    public string CodiArticle { get; set; } = string.Empty;
    public string NomArticle { get; set; } = string.Empty;
    public string CodiFamilia { get; set; } = string.Empty;
    public string NomFamilia { get; set; } = string.Empty;
    public int CodiMagatzem { get; set; }
    public string CodiNumSerieLot { get; set; } = string.Empty;
    public decimal Existencia { get; set; }
    public decimal PreuCostMig { get; set; }
    public decimal PreuCost { get; set; }
}
