using DevExpress.Data.Filtering;

namespace MyApp.Articles.StdSharedPlugin.State;

/// <summary>
/// What the article grid keeps while the user is on the article form: its filter and page.
/// </summary>
public interface IArticleGridPageState
{
    CriteriaOperator? GridFilter { get; set; }
    int GridPageIndex { get; set; }
}

public class ArticleGridPageState : IArticleGridPageState
{
    public CriteriaOperator? GridFilter { get; set; }
    public int GridPageIndex { get; set; }
}
