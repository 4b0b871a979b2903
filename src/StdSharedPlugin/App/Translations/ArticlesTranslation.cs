namespace MyApp.Articles.StdSharedPlugin.App.Translations;

/// <summary>
/// Resource type of the articles' translations; the keys are the Catalan texts.
/// </summary>
public class ArticlesTranslation
{
}
