// The type inference helpers that RegularitzacioArticleForm.cs calls, as the Razor compiler writes
// them for generic components.
#pragma warning disable 1591
namespace __Blazor.MyApp.Regularitzacions.StdFormPlugin.Components.RegularitzacioArticleForm
{
    #line hidden
    /// <summary>
    /// Each helper opens one generic editor component, sets its parameters in a fixed order and
    /// closes it. Because the values arrive as method arguments, C# infers T from them, so the
    /// calling code never has to name the component's type argument.
    /// </summary>
    internal static class TypeInference
    {
        /// <summary>
        /// Builds an AdsComboBox&lt;T&gt;, with T inferred from Data, Value and the callbacks. It
        /// differs from CreateAdsComboBox_1 by taking a SelectedItemChanged callback where that
        /// helper takes an Enabled flag. Each __seqN is the caller's sequence number for that
        /// parameter, and seq is the one for the component frame itself.
        /// </summary>
        public static void CreateAdsComboBox_0<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Collections.Generic.IEnumerable<T> __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<global::System.Boolean> __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg3, int __seq4, global::System.String __arg4, int __seq5, global::System.Boolean __arg5, int __seq6, T __arg6, int __seq7, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg7, int __seq8, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg8, int __seq9, global::Microsoft.AspNetCore.Components.RenderFragment __arg9)
        {
        // OpenComponent must be paired with the CloseComponent at the end. All parameters have to
        // be added between the two, directly after the component frame, or the render tree builder
        // rejects them.
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsComboBox<T>>(seq);
        // The sequence numbers come from the caller, so each parameter keeps the same position in
        // every render. This is what lets Blazor diff the tree instead of rebuilding it.
        __builder.AddComponentParameter(__seq0, "Name", __arg0);
        __builder.AddComponentParameter(__seq1, "Data", __arg1);
        // The drop-down visibility is reported as a bool callback, independent of T.
        __builder.AddComponentParameter(__seq2, "DropDownVisibleChanged", __arg2);
        __builder.AddComponentParameter(__seq3, "SelectedItemChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "Mask", __arg4);
        __builder.AddComponentParameter(__seq5, "ReadOnly", __arg5);
        // Value, ValueChanged and ValueExpression are the three parameters that a two-way binding
        // of Value supplies: the current value, the callback that writes a new value back, and an
        // expression naming the bound member.
        __builder.AddComponentParameter(__seq6, "Value", __arg6);
        __builder.AddComponentParameter(__seq7, "ValueChanged", __arg7);
        // The expression identifies the member itself rather than its value, which an editor can
        // turn into a FieldIdentifier for the EditContext.
        __builder.AddComponentParameter(__seq8, "ValueExpression", __arg8);
        // Columns is handed to the combo box as a RenderFragment parameter, rather than being
        // added here as child frames.
        __builder.AddComponentParameter(__seq9, "Columns", __arg9);
        // Ends the component frame, after which the builder is back at the caller's level.
        __builder.CloseComponent();
        }

        /// <summary>
        /// Same as CreateAdsComboBox_0, except that the fourth parameter is an Enabled flag instead
        /// of a SelectedItemChanged callback. Changes of the selected value therefore reach the
        /// caller only through ValueChanged.
        /// </summary>
        public static void CreateAdsComboBox_1<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Collections.Generic.IEnumerable<T> __arg1, int __seq2, global::Microsoft.AspNetCore.Components.EventCallback<global::System.Boolean> __arg2, int __seq3, global::System.Boolean __arg3, int __seq4, global::System.String __arg4, int __seq5, global::System.Boolean __arg5, int __seq6, T __arg6, int __seq7, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg7, int __seq8, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg8, int __seq9, global::Microsoft.AspNetCore.Components.RenderFragment __arg9)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsComboBox<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Name", __arg0);
        __builder.AddComponentParameter(__seq1, "Data", __arg1);
        __builder.AddComponentParameter(__seq2, "DropDownVisibleChanged", __arg2);
        // Enabled takes the slot where CreateAdsComboBox_0 passes SelectedItemChanged.
        __builder.AddComponentParameter(__seq3, "Enabled", __arg3);
        __builder.AddComponentParameter(__seq4, "Mask", __arg4);
        __builder.AddComponentParameter(__seq5, "ReadOnly", __arg5);
        __builder.AddComponentParameter(__seq6, "Value", __arg6);
        __builder.AddComponentParameter(__seq7, "ValueChanged", __arg7);
        __builder.AddComponentParameter(__seq8, "ValueExpression", __arg8);
        __builder.AddComponentParameter(__seq9, "Columns", __arg9);
        __builder.CloseComponent();
        }

        /// <summary>
        /// Builds an AdsSpinEdit&lt;T&gt; with only Name, ReadOnly and the binding for Number.
        /// CreateAdsSpinEdit_3 and CreateAdsSpinEdit_6 have the same signature and body.
        /// </summary>
        public static void CreateAdsSpinEdit_2<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, T __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg4)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Name", __arg0);
        __builder.AddComponentParameter(__seq1, "ReadOnly", __arg1);
        // Number, NumberChanged and NumberExpression form the binding triple for the Number
        // parameter, so T is the type of the bound field.
        __builder.AddComponentParameter(__seq2, "Number", __arg2);
        __builder.AddComponentParameter(__seq3, "NumberChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "NumberExpression", __arg4);
        __builder.CloseComponent();
        }

        /// <summary>
        /// Identical to CreateAdsSpinEdit_2.
        /// </summary>
        public static void CreateAdsSpinEdit_3<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, T __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg4)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Name", __arg0);
        __builder.AddComponentParameter(__seq1, "ReadOnly", __arg1);
        __builder.AddComponentParameter(__seq2, "Number", __arg2);
        __builder.AddComponentParameter(__seq3, "NumberChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "NumberExpression", __arg4);
        __builder.CloseComponent();
        }

        /// <summary>
        /// A spin editor that also takes display options, set before the Number binding:
        /// DecimalPlaces as an int, and ShowClearButton and ShowSpinButtons as flags.
        /// CreateAdsSpinEdit_5 is identical.
        /// </summary>
        public static void CreateAdsSpinEdit_4<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Int32 __arg1, int __seq2, global::System.Boolean __arg2, int __seq3, global::System.Boolean __arg3, int __seq4, global::System.Boolean __arg4, int __seq5, T __arg5, int __seq6, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg6, int __seq7, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg7)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Name", __arg0);
        // The number of decimal places is passed as a plain int, independent of T.
        __builder.AddComponentParameter(__seq1, "DecimalPlaces", __arg1);
        __builder.AddComponentParameter(__seq2, "ShowClearButton", __arg2);
        __builder.AddComponentParameter(__seq3, "ReadOnly", __arg3);
        __builder.AddComponentParameter(__seq4, "ShowSpinButtons", __arg4);
        // Here the binding triple starts at __seq5, because four plain parameters come before it.
        __builder.AddComponentParameter(__seq5, "Number", __arg5);
        __builder.AddComponentParameter(__seq6, "NumberChanged", __arg6);
        __builder.AddComponentParameter(__seq7, "NumberExpression", __arg7);
        __builder.CloseComponent();
        }

        /// <summary>
        /// Identical to CreateAdsSpinEdit_4.
        /// </summary>
        public static void CreateAdsSpinEdit_5<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Int32 __arg1, int __seq2, global::System.Boolean __arg2, int __seq3, global::System.Boolean __arg3, int __seq4, global::System.Boolean __arg4, int __seq5, T __arg5, int __seq6, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg6, int __seq7, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg7)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Name", __arg0);
        __builder.AddComponentParameter(__seq1, "DecimalPlaces", __arg1);
        __builder.AddComponentParameter(__seq2, "ShowClearButton", __arg2);
        __builder.AddComponentParameter(__seq3, "ReadOnly", __arg3);
        __builder.AddComponentParameter(__seq4, "ShowSpinButtons", __arg4);
        __builder.AddComponentParameter(__seq5, "Number", __arg5);
        __builder.AddComponentParameter(__seq6, "NumberChanged", __arg6);
        __builder.AddComponentParameter(__seq7, "NumberExpression", __arg7);
        __builder.CloseComponent();
        }

        /// <summary>
        /// Identical to CreateAdsSpinEdit_2.
        /// </summary>
        public static void CreateAdsSpinEdit_6<T>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.String __arg0, int __seq1, global::System.Boolean __arg1, int __seq2, T __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<T> __arg3, int __seq4, global::System.Linq.Expressions.Expression<global::System.Func<T>> __arg4)
        {
        __builder.OpenComponent<global::MyApp.BlazorComponents.AdsSpinEdit<T>>(seq);
        __builder.AddComponentParameter(__seq0, "Name", __arg0);
        __builder.AddComponentParameter(__seq1, "ReadOnly", __arg1);
        __builder.AddComponentParameter(__seq2, "Number", __arg2);
        __builder.AddComponentParameter(__seq3, "NumberChanged", __arg3);
        __builder.AddComponentParameter(__seq4, "NumberExpression", __arg4);
        __builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
