namespace MyApp.Articles.StdSharedPlugin.Data.Responses;

/// <summary>
/// Row of the inventory listing grouped by article: stock of an article in a warehouse.
/// </summary>
public class ObtenirLlistatInventariAgrupatArticlesTabularRes
{
    public int CodiEmpresa { get; set; }
    public string CodiArticle { get; set; } = string.Empty;
    public string NomArticle { get; set; } = string.Empty;
    public string CodiFamilia { get; set; } = string.Empty;
    public string NomFamilia { get; set; } = string.Empty;
    public int CodiMagatzem { get; set; }
    public decimal Existencia { get; set; }
    public decimal PreuCostMig { get; set; }
    public decimal PreuCost { get; set; }
}
