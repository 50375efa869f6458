using Microsoft.AspNetCore.Components;

namespace MyApp.Regularitzacions.StdFormPlugin.Components;

/// <summary>
/// Base del formulari de capçalera: la regularització KeyDoc (0 per a una de nova) i el seu controlador.
/// </summary>
public class RegularitzacioFormBase : ComponentBase
{
    private int? _keyDocCarregat;

    [Parameter]
    public int KeyDoc { get; set; }

    [Inject]
    public RegularitzacioFormController Controller { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        if (_keyDocCarregat == KeyDoc) return;
        _keyDocCarregat = KeyDoc;
        await Controller.CarregarAsync(KeyDoc);
    }
}

/// <summary>
/// Base del formulari d'una línia: el seu controlador, que li passa la graella.
/// </summary>
public class RegularitzacioArticleFormBase : ComponentBase
{
    [Parameter]
    public RegularitzacioArticleFormController Controller { get; set; }
}
