// Stand-in for the DevExpress types that the plug-in's forms and reports use: layout enums, the
// combo box column and the report object.
using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor
{
    public enum CaptionPosition { Vertical, Horizontal }
    public enum GroupExpandButtonDisplayMode { Never, Start }
    public enum LayoutAnimationType { None, Slide }

    /// <summary>Something that list editor columns register with (the combo box).</summary>
    internal interface IListEditorColumnOwner { void AddColumn(DxListEditorColumn column); }

    /// <summary>A column of a combo box's drop-down: renders nothing, registers with its combo.</summary>
    public class DxListEditorColumn : ComponentBase
    {
        [CascadingParameter] internal IListEditorColumnOwner? Owner { get; set; }
        [Parameter] public string FieldName { get; set; } = "";
        [Parameter] public string? Caption { get; set; }
        [Parameter] public string? Width { get; set; }

        protected override void OnInitialized() => Owner?.AddColumn(this);

        /// <summary>The value of this column's field in an item (null when absent).</summary>
        public object? ValueOf(object? item) => item?.GetType().GetProperty(FieldName)?.GetValue(item);
    }
}

namespace DevExpress.XtraReports.UI
{
    /// <summary>A report as a plug-in fills it and the viewer shows it.</summary>
    public class XtraReport
    {
        /// <summary>The title.</summary>
        public string DisplayName { get; set; } = "";
        /// <summary>Lines under the title (subtitle, work data...).</summary>
        public List<string> HeaderLines { get; } = new();
        /// <summary>The rows: an IEnumerable of objects, one table column per public property.</summary>
        public object? DataSource { get; set; }
    }
}
