// Stand-in for DevExpress Blazor grid columns and summary items: each registers itself with the enclosing AdsGrid.
using Microsoft.AspNetCore.Components;
using MyApp.BlazorComponents;

namespace DevExpress.Blazor
{
    /// <summary>A column or summary item: part of the enclosing grid, in declared order, while it lives. Renders nothing.</summary>
    public abstract class DxGridPart : ComponentBase, IDisposable
    {
        [CascadingParameter] private AdsGrid Grid { get; set; } = default!;

        protected override void OnInitialized() => Grid.Parts.Add(this);
        public void Dispose() => Grid.Parts.Remove(this);
    }

    public abstract class DxGridColumn : DxGridPart
    {
        [Parameter] public string? Width { get; set; }
    }

    public class DxGridDataColumn : DxGridColumn
    {
        [Parameter] public string? Caption { get; set; }
        [Parameter] public string? FieldName { get; set; }
        /// <summary>A .NET format string for the cell values, e.g. "N2" or "dd/MM/yyyy".</summary>
        [Parameter] public string? DisplayFormat { get; set; }
        [Parameter] public GridFilterRowOperatorType FilterRowOperatorType { get; set; }

        internal string Format(object? value) =>
            value is IFormattable f && DisplayFormat != null ? f.ToString(DisplayFormat, null) : value?.ToString() ?? "";
    }

    public class DxGridCommandColumn : DxGridColumn
    {
        [Parameter] public RenderFragment<GridCommandColumnHeaderTemplateContext>? HeaderTemplate { get; set; }
        [Parameter] public RenderFragment<GridCommandColumnCellDisplayTemplateContext>? CellDisplayTemplate { get; set; }
    }

    public class DxGridSelectionColumn : DxGridColumn { }

    public class DxGridSummaryItem : DxGridPart
    {
        [Parameter] public GridSummaryItemType SummaryType { get; set; }
        [Parameter] public string? FieldName { get; set; }
        [Parameter] public string? FooterColumnName { get; set; }
    }
}

namespace MyApp.BlazorComponents
{
    /// <summary>Renders its content after the grid's parts have been (re)set, so the table sees the current columns.</summary>
    public sealed class AdsGridBody : ComponentBase
    {
        [Parameter] public RenderFragment? ChildContent { get; set; }
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder b) => b.AddContent(0, ChildContent);
    }
}
