// Type-inference helpers of the LlistatInventariDetallatSerieLot render tree, in the shape the
// Razor compiler writes them for generic components.
namespace __Blazor.MyApp.Articles.StdGridPlugin.Components.LlistatInventariDetallatSerieLot
{
    #line hidden
    /// <summary>
    /// Holds static generic methods that each render one generic component into the builder.
    /// Calling one of them lets the C# compiler infer TData and TValue from the argument types,
    /// which OpenComponent&lt;T&gt; cannot do because it needs them written out. Every method has
    /// the same shape: open the component frame, add each parameter as a sequence and value pair,
    /// then close the frame.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// Renders an AdsComboBox. TData is inferred only from DataSource, since
        /// DropDownVisibleChanged is fixed to bool. TValue is inferred from Value, ValueChanged and
        /// ValueExpression together, so all three must agree or the call does not compile. For
        /// example, a List&lt;string&gt; source with an int Value gives AdsComboBox&lt;string,
        /// int&gt;.
        /// </summary>
        public static void CreateAdsComboBox_0<TData, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Collections.Generic.IEnumerable<TData> __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<global::System.Boolean> __arg2, int __seq3, global::System.String __arg3, int __seq4, TValue __arg4, int __seq5, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg5, int __seq6, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg6, int __seq7, global::Microsoft.AspNetCore.Components.RenderFragment __arg7)
        {
        // seq is the sequence number of the component frame. The renderer matches frames across
        // renders by sequence, so the caller must pass the same number for this call on every
        // render. The attribute sequences __seq0 to __seq7 follow the same rule.
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>>(seq);
        // nameof yields only the member name, here "Id", but it still checks at compile time that
        // AdsComboBox<TData, TValue> has that member. If the property is renamed, this line fails
        // to build instead of failing at render time.
        __builder.AddComponentParameter(__seq0, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.Id), __arg0);
        __builder.AddComponentParameter(__seq1, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.DataSource), __arg1);
        __builder.AddComponentParameter(__seq2, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.DropDownVisibleChanged), __arg2);
        __builder.AddComponentParameter(__seq3, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.TextFieldFormatString), __arg3);
        // Value carries the current value, ValueChanged is called with the new one, and
        // ValueExpression is an expression that points at the bound member rather than at its
        // value. All three are typed by the same TValue.
        __builder.AddComponentParameter(__seq4, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.Value), __arg4);
        __builder.AddComponentParameter(__seq5, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ValueChanged), __arg5);
        __builder.AddComponentParameter(__seq6, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ValueExpression), __arg6);
        // ChildContent is passed as a RenderFragment parameter and is not written here as child
        // frames, so the component decides where and whether to render it.
        __builder.AddComponentParameter(__seq7, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ChildContent), __arg7);
        // Each OpenComponent needs its matching CloseComponent. Parameters can only be added
        // between the two, and only before any child frame.
        __builder.CloseComponent();
        }

        /// <summary>
        /// Differs from _0 by SelectedItemChanged, an EventCallback&lt;TData&gt;. TData is
        /// therefore inferred from that callback as well as from DataSource, and both must name the
        /// same item type. For example, a List&lt;string&gt; source needs an
        /// EventCallback&lt;string&gt; here.
        /// </summary>
        public static void CreateAdsComboBox_1<TData, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Collections.Generic.IEnumerable<TData> __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<global::System.Boolean> __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<TData> __arg3, int __seq4, global::System.String __arg4, int __seq5, TValue __arg5, int __seq6, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg6, int __seq7, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg7, int __seq8, global::Microsoft.AspNetCore.Components.RenderFragment __arg8)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>>(seq);
        __builder.AddComponentParameter(__seq0, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.Id), __arg0);
        __builder.AddComponentParameter(__seq1, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.DataSource), __arg1);
        __builder.AddComponentParameter(__seq2, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.DropDownVisibleChanged), __arg2);
        // SelectedItemChanged reports the chosen item as TData, while ValueChanged reports only
        // its TValue. A caller that needs the whole row reads it here.
        __builder.AddComponentParameter(__seq3, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.SelectedItemChanged), __arg3);
        __builder.AddComponentParameter(__seq4, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.TextFieldFormatString), __arg4);
        __builder.AddComponentParameter(__seq5, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.Value), __arg5);
        __builder.AddComponentParameter(__seq6, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ValueChanged), __arg6);
        __builder.AddComponentParameter(__seq7, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ValueExpression), __arg7);
        __builder.AddComponentParameter(__seq8, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ChildContent), __arg8);
        __builder.CloseComponent();
        }

        /// <summary>
        /// Has the same signature and body as CreateAdsComboBox_1. Because it is a separate generic
        /// method, its TData and TValue are inferred independently, so this use can resolve to
        /// different types than the one that calls _1.
        /// </summary>
        public static void CreateAdsComboBox_2<TData, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Collections.Generic.IEnumerable<TData> __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<global::System.Boolean> __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<TData> __arg3, int __seq4, global::System.String __arg4, int __seq5, TValue __arg5, int __seq6, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg6, int __seq7, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg7, int __seq8, global::Microsoft.AspNetCore.Components.RenderFragment __arg8)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>>(seq);
        __builder.AddComponentParameter(__seq0, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.Id), __arg0);
        __builder.AddComponentParameter(__seq1, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.DataSource), __arg1);
        __builder.AddComponentParameter(__seq2, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.DropDownVisibleChanged), __arg2);
        __builder.AddComponentParameter(__seq3, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.SelectedItemChanged), __arg3);
        __builder.AddComponentParameter(__seq4, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.TextFieldFormatString), __arg4);
        __builder.AddComponentParameter(__seq5, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.Value), __arg5);
        __builder.AddComponentParameter(__seq6, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ValueChanged), __arg6);
        __builder.AddComponentParameter(__seq7, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ValueExpression), __arg7);
        __builder.AddComponentParameter(__seq8, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ChildContent), __arg8);
        __builder.CloseComponent();
        }

        /// <summary>
        /// Has the same shape as CreateAdsComboBox_0: there is no SelectedItemChanged, so TData
        /// comes from DataSource alone and TValue from the bound value.
        /// </summary>
        public static void CreateAdsComboBox_3<TData, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Collections.Generic.IEnumerable<TData> __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<global::System.Boolean> __arg2, int __seq3, global::System.String __arg3, int __seq4, TValue __arg4, int __seq5, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg5, int __seq6, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg6, int __seq7, global::Microsoft.AspNetCore.Components.RenderFragment __arg7)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>>(seq);
        __builder.AddComponentParameter(__seq0, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.Id), __arg0);
        __builder.AddComponentParameter(__seq1, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.DataSource), __arg1);
        __builder.AddComponentParameter(__seq2, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.DropDownVisibleChanged), __arg2);
        __builder.AddComponentParameter(__seq3, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.TextFieldFormatString), __arg3);
        __builder.AddComponentParameter(__seq4, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.Value), __arg4);
        __builder.AddComponentParameter(__seq5, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ValueChanged), __arg5);
        __builder.AddComponentParameter(__seq6, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ValueExpression), __arg6);
        __builder.AddComponentParameter(__seq7, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ChildContent), __arg7);
        __builder.CloseComponent();
        }

        /// <summary>
        /// Also has the shape of _0. As with the other copies, each method gets its own inference
        /// of TData and TValue.
        /// </summary>
        public static void CreateAdsComboBox_4<TData, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Collections.Generic.IEnumerable<TData> __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<global::System.Boolean> __arg2, int __seq3, global::System.String __arg3, int __seq4, TValue __arg4, int __seq5, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg5, int __seq6, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg6, int __seq7, global::Microsoft.AspNetCore.Components.RenderFragment __arg7)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>>(seq);
        __builder.AddComponentParameter(__seq0, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.Id), __arg0);
        __builder.AddComponentParameter(__seq1, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.DataSource), __arg1);
        __builder.AddComponentParameter(__seq2, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.DropDownVisibleChanged), __arg2);
        __builder.AddComponentParameter(__seq3, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.TextFieldFormatString), __arg3);
        __builder.AddComponentParameter(__seq4, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.Value), __arg4);
        __builder.AddComponentParameter(__seq5, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ValueChanged), __arg5);
        __builder.AddComponentParameter(__seq6, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ValueExpression), __arg6);
        __builder.AddComponentParameter(__seq7, nameof(global::MyApp.BlazorComponents.AdsComboBox<TData, TValue>.ChildContent), __arg7);
        __builder.CloseComponent();
        }

        /// <summary>
        /// Renders an AdsCheckBox, which has no data source. TValue is inferred only from Value,
        /// ValueChanged and ValueExpression; for example, a bool? Value gives
        /// AdsCheckBox&lt;bool?&gt; and then requires an EventCallback&lt;bool?&gt;.
        /// </summary>
        public static void CreateAdsCheckBox_5<TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, TValue __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg3)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsCheckBox<TValue>>(seq);
        __builder.AddComponentParameter(__seq0, nameof(global::MyApp.BlazorComponents.AdsCheckBox<TValue>.Id), __arg0);
        __builder.AddComponentParameter(__seq1, nameof(global::MyApp.BlazorComponents.AdsCheckBox<TValue>.Value), __arg1);
        __builder.AddComponentParameter(__seq2, nameof(global::MyApp.BlazorComponents.AdsCheckBox<TValue>.ValueChanged), __arg2);
        __builder.AddComponentParameter(__seq3, nameof(global::MyApp.BlazorComponents.AdsCheckBox<TValue>.ValueExpression), __arg3);
        __builder.CloseComponent();
        }

        /// <summary>
        /// Renders the DevExpress DxRadioGroup. TData comes from Data and TValue from the bound
        /// value. TextFieldName is a plain string that names the TData member shown as each item's
        /// text, so the compiler does not check it against TData the way nameof checks the
        /// parameter names.
        /// </summary>
        public static void CreateDxRadioGroup_6<TData, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Collections.Generic.IEnumerable<TData> __arg1, int __seq2, global::System.String __arg2, int __seq3, TValue __arg3, int __seq4, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg4, int __seq5, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg5)
        {
        // Unlike the other methods, this component type comes from DevExpress.Blazor, so the
        // parameter names follow that library's properties, for example Data rather than
        // DataSource.
        __builder.OpenComponent<global::DevExpress.Blazor.DxRadioGroup<TData, TValue>>(seq);
        __builder.AddComponentParameter(__seq0, nameof(global::DevExpress.Blazor.DxRadioGroup<TData, TValue>.Id), __arg0);
        __builder.AddComponentParameter(__seq1, nameof(global::DevExpress.Blazor.DxRadioGroup<TData, TValue>.Data), __arg1);
        __builder.AddComponentParameter(__seq2, nameof(global::DevExpress.Blazor.DxRadioGroup<TData, TValue>.TextFieldName), __arg2);
        __builder.AddComponentParameter(__seq3, nameof(global::DevExpress.Blazor.DxRadioGroup<TData, TValue>.Value), __arg3);
        __builder.AddComponentParameter(__seq4, nameof(global::DevExpress.Blazor.DxRadioGroup<TData, TValue>.ValueChanged), __arg4);
        __builder.AddComponentParameter(__seq5, nameof(global::DevExpress.Blazor.DxRadioGroup<TData, TValue>.ValueExpression), __arg5);
        __builder.CloseComponent();
        }

        /// <summary>
        /// Renders an AdsDateEdit. Enabled is a fixed bool, so only the bound value fixes TValue.
        /// For example, a DateTime? Value gives AdsDateEdit&lt;DateTime?&gt;, and ValueChanged must
        /// then be an EventCallback&lt;DateTime?&gt; and ValueExpression an
        /// Expression&lt;Func&lt;DateTime?&gt;&gt;.
        /// </summary>
        public static void CreateAdsDateEdit_7<TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, TValue __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg4)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsDateEdit<TValue>>(seq);
        __builder.AddComponentParameter(__seq0, nameof(global::MyApp.BlazorComponents.AdsDateEdit<TValue>.Id), __arg0);
        // Enabled is passed on every render with whatever value the caller computes, so the editor
        // switches between enabled and disabled whenever that value changes.
        __builder.AddComponentParameter(__seq1, nameof(global::MyApp.BlazorComponents.AdsDateEdit<TValue>.Enabled), __arg1);
        __builder.AddComponentParameter(__seq2, nameof(global::MyApp.BlazorComponents.AdsDateEdit<TValue>.Value), __arg2);
        __builder.AddComponentParameter(__seq3, nameof(global::MyApp.BlazorComponents.AdsDateEdit<TValue>.ValueChanged), __arg3);
        __builder.AddComponentParameter(__seq4, nameof(global::MyApp.BlazorComponents.AdsDateEdit<TValue>.ValueExpression), __arg4);
        __builder.CloseComponent();
        }

        /// <summary>
        /// Renders a second DxRadioGroup that sets neither Id nor TextFieldName, only the data and
        /// the bound value. TData is inferred from Data alone, and TValue from the bound value.
        /// </summary>
        public static void CreateDxRadioGroup_8<TData, TValue>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Collections.Generic.IEnumerable<TData> __arg0, int __seq1, TValue __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg2, int __seq3, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg3)
        {
        __builder.OpenComponent<global::DevExpress.Blazor.DxRadioGroup<TData, TValue>>(seq);
        __builder.AddComponentParameter(__seq0, nameof(global::DevExpress.Blazor.DxRadioGroup<TData, TValue>.Data), __arg0);
        __builder.AddComponentParameter(__seq1, nameof(global::DevExpress.Blazor.DxRadioGroup<TData, TValue>.Value), __arg1);
        __builder.AddComponentParameter(__seq2, nameof(global::DevExpress.Blazor.DxRadioGroup<TData, TValue>.ValueChanged), __arg2);
        __builder.AddComponentParameter(__seq3, nameof(global::DevExpress.Blazor.DxRadioGroup<TData, TValue>.ValueExpression), __arg3);
        __builder.CloseComponent();
        }
    }
}
