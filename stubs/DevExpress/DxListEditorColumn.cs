// Stand-in for DevExpress.Blazor, which no registry serves: only the members this project calls.
using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor;

/// <summary>A list editor column: renders nothing, registers with its combo box.</summary>
public class DxListEditorColumn : ComponentBase, IDisposable
{
    [Parameter] public string FieldName { get; set; }
    [Parameter] public string Caption { get; set; }
    [Parameter] public string Width { get; set; }
    [CascadingParameter] public List<DxListEditorColumn> Columns { get; set; }

    protected override void OnInitialized() => Columns?.Add(this);

    public void Dispose() => Columns?.Remove(this);
}
