using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace MyApp.BlazorComponents;

/// <summary>Base dels editors: avisa el canvi i notifica el camp a l'EditContext.</summary>
public abstract class AdsEditorBase : ComponentBase
{
    [Parameter] public string Name { get; set; }
    [Parameter] public bool ReadOnly { get; set; }
    [CascadingParameter] public EditContext EditContext { get; set; }

    /// <summary>Invoca el callback de canvi i després notifica el camp de l'expressió.</summary>
    protected async Task Canviar<TValor>(EventCallback<TValor> canvi, TValor valor, Expression<Func<TValor>> expressio)
    {
        await canvi.InvokeAsync(valor);
        NotificarCamp(expressio);
    }

    protected void NotificarCamp<TValor>(Expression<Func<TValor>> expressio)
    {
        if (expressio != null) EditContext?.NotifyFieldChanged(FieldIdentifier.Create(expressio));
    }
}
