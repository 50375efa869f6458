using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;

namespace MyApp.BlazorServer.Abstractions.ViewControllers;

/// <summary>
/// Base dels controladors dels formularis: el que tots els formularis criden igual. Cada
/// controlador hi afegeix la seva càrrega, el seu desat i la seva eliminació.
/// </summary>
public abstract class FormViewControllerBase<TModel>(IStringLocalizer trad, IToastService toastService)
    where TModel : class
{
    private bool _tancarPopupVisible;

    #region Properties, Indexers

    /// <summary>
    /// Còpia del model que s'està editant.
    /// </summary>
    public TModel EditModel { get; protected set; }

    /// <summary>
    /// El model tal com s'ha carregat o desat; hi ha canvis quan EditModel en difereix.
    /// </summary>
    protected TModel ModelCarregat { get; set; }

    public bool IsLoadingForm { get; private set; }

    public int ActiveTabIndex { get; set; }

    public bool ExpandGroups { get; private set; } = true;

    public bool IsValidationFlyoutButtonVisible { get; private set; }

    public bool IsValidationFlyoutOpen { get; private set; }

    public bool MostrarEliminarModelPopupVisible { get; private set; }

    public bool IsEliminarModelButtonEnabled => !EsNou && !GetIsFormReadOnly();

    protected bool HiHaCanvis => !Equals(EditModel, ModelCarregat);

    /// <summary>
    /// Cert quan el model encara no s'ha desat.
    /// </summary>
    protected abstract bool EsNou { get; }
    #endregion

    #region Methods

    public abstract bool GetIsFormReadOnly();

    public bool GetCanSave() => !GetIsFormReadOnly() && (EsNou || HiHaCanvis);

    public bool GetTancarPopupVisible() => _tancarPopupVisible;

    public string BuscarTrad(string text) => trad[text];

    protected abstract Task GuardarAsync();

    protected abstract Task EliminarAsync();

    protected abstract Task TancarAsync();

    /// <summary>
    /// Executa una acció mostrant el formulari com a carregant.
    /// </summary>
    protected async Task ExecutarAsync(Func<Task> accio)
    {
        IsLoadingForm = true;
        try
        {
            await accio();
        }
        finally
        {
            IsLoadingForm = false;
        }
    }

    /// <summary>
    /// Mostra el missatge d'una comanda com a avís: d'error si ha fallat.
    /// </summary>
    protected bool MostrarResultat(bool succeeded, string message)
    {
        if (succeeded) toastService.ShowSuccess(message);
        else toastService.ShowError(message);
        return succeeded;
    }
    #endregion

    #region EventHandlers

    public void CanviarEstatGroups() => ExpandGroups = !ExpandGroups;

    public void CanviarEstatValidationFlyout() => IsValidationFlyoutOpen = !IsValidationFlyoutOpen;

    public void TancarValidationFlyout() => IsValidationFlyoutOpen = false;

    public Task HandleInvalidSubmitAsync(EditContext editContext)
    {
        IsValidationFlyoutButtonVisible = IsValidationFlyoutOpen = true;
        return Task.CompletedTask;
    }

    public Task HandleValidSubmitAsync(EditContext editContext) => HandleValidSubmitAsync(true);

    public Task HandleValidSubmitAsync(bool guardar)
    {
        IsValidationFlyoutButtonVisible = IsValidationFlyoutOpen = false;
        return ExecutarAsync(GuardarAsync);
    }

    /// <summary>
    /// Pregunta abans de tancar quan hi ha canvis sense guardar.
    /// </summary>
    public Task TancarFormAsync()
    {
        if (!HiHaCanvis) return TancarAsync();
        _tancarPopupVisible = true;
        return Task.CompletedTask;
    }

    public Task OnAcceptTancarAsync()
    {
        _tancarPopupVisible = false;
        return TancarAsync();
    }

    public Task OnRejectTancarAsync()
    {
        _tancarPopupVisible = false;
        return Task.CompletedTask;
    }

    public Task EliminarModelAsync()
    {
        MostrarEliminarModelPopupVisible = true;
        return Task.CompletedTask;
    }

    public Task OnAcceptEliminarModelAsync()
    {
        MostrarEliminarModelPopupVisible = false;
        return ExecutarAsync(EliminarAsync);
    }

    public Task OnRejectEliminarModelAsync()
    {
        MostrarEliminarModelPopupVisible = false;
        return Task.CompletedTask;
    }
    #endregion
}
