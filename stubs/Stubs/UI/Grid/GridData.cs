// Stand-in for DevExpress data and grid contracts: the instant-feedback data source, filter criteria, IGrid and grid enums.
using System.Collections;

namespace DevExpress.Data.Linq
{
    /// <summary>Data source of a grid: the grid enumerates QueryableSource (null: no rows).</summary>
    public class EntityInstantFeedbackSource : IDisposable
    {
        private List<object>? _rows;

        public EntityInstantFeedbackSource(Action<EntityInstantFeedbackSourceOptions> configure) => configure(Options);

        public EntityInstantFeedbackSourceOptions Options { get; } = new();

        /// <summary>The rows of the query, read once on first use.</summary>
        internal IReadOnlyList<object> Rows =>
            _rows ??= Options.QueryableSource is IEnumerable q ? Enumerable.Cast<object>(q).ToList() : new();

        /// <summary>Releases the query and the rows read from it; a disposed source has no rows.</summary>
        public void Dispose()
        {
            _rows = null;
            Options.QueryableSource = null;
        }
    }

    public class EntityInstantFeedbackSourceOptions
    {
        public string KeyExpression { get; set; } = "";
        public IQueryable? QueryableSource { get; set; }
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>Filter-row values of a grid, per field name.</summary>
    public class CriteriaOperator
    {
        public CriteriaOperator(IDictionary<string, string> values) => Values = new Dictionary<string, string>(values);

        public IReadOnlyDictionary<string, string> Values { get; }
    }
}

namespace DevExpress.Blazor
{
    using DevExpress.Data.Filtering;

    public interface IGrid
    {
        void SetFilterCriteria(CriteriaOperator? criteria);
        CriteriaOperator? GetFilterCriteria();
        int PageIndex { get; }
        IReadOnlyList<string?> KeyFieldNames { get; }
        object? GetDataItemValue(object dataItem, string fieldName);
        void GroupBy(string fieldName);
    }

    public enum ButtonRenderStyle { Primary, Secondary }
    public enum GridFilterRowOperatorType { Default, Equal, Contains }
    public enum GridSelectAllCheckboxMode { Page, AllPages }
    public enum GridSummaryItemType { Sum }

    public class GridCommandColumnHeaderTemplateContext { }

    public class GridCommandColumnCellDisplayTemplateContext
    {
        public GridCommandColumnCellDisplayTemplateContext(object dataItem) => DataItem = dataItem;
        public object DataItem { get; }
    }
}
