namespace MyApp.Articles.StdSharedPlugin.Data.Requests;

/// <summary>
/// Primary key of an article: company and article code.
/// </summary>
public class ArticlePkeysReq
{
    public int CodiEmpresa { get; set; }
    public string CodiArticle { get; set; } = string.Empty;
}
