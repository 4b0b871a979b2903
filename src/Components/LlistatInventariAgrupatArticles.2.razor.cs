
namespace MyApp.Articles.StdGridPlugin.Components;

public partial class LlistatInventariAgrupatArticles : LlistatInventariAgrupatArticlesBase
{
}
