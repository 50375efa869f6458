/*
 * Drives the header form of a regularització: it loads or creates the document, keeps a separate
 * editable copy, and sends create, update and delete requests through MediatR. Every change that
 * succeeds reloads the document from the query, so the loaded model and the edit copy start out
 * equal again. The refresh path keeps unsaved header edits. The read-only state, the code lock and
 * the visibility of the dependent tabs all follow from whether the document is new or closed.
 */
using Blazored.Toast.Services;
using MediatR;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Domain.Entities;
using MyApp.Regularitzacions.StdFormPlugin.Data.Models;
using MyApp.Regularitzacions.StdFormPlugin.Mapping;
using MyApp.Regularitzacions.StdFormPlugin.Queries;
using MyApp.Regularitzacions.StdSharedPlugin.App.Translations;

namespace MyApp.Regularitzacions.StdFormPlugin.Components;

/// <summary>
/// Controlador del formulari de capçalera d'una regularització.
/// </summary>
public class RegularitzacioFormController(IMediator mediator, IStringLocalizer<RegularitzacionsTranslation> trad,
    IToastService toastService, NavigationManager navigationManager)
    : FormViewControllerBase<RegularitzacioModel>(trad, toastService)
{
    #region Properties, Indexers

    /// <summary>
    /// La regularització tal com s'ha carregat o desat.
    /// </summary>
    public RegularitzacioModel RootModel => ModelCarregat;

    /// <summary>
    /// Starts empty and is filled only when the warehouse dropdown opens.
    /// </summary>
    public IEnumerable<MagatzemMinimalRes> MagatzemsDataSource { get; private set; } = [];

    /// <summary>
    /// A key of 0 marks a document that has not been saved yet. A successful save reloads with the
    /// real key, which moves the form into edit mode.
    /// </summary>
    protected override bool EsNou => RootModel.KeyDoc == 0;
    #endregion

    #region Methods

    /// <summary>
    /// Carrega la regularització; KeyDoc 0 en prepara una de nova.
    /// </summary>
    public Task CarregarAsync(int keyDoc) => ExecutarAsync(async () =>
    {
        // A new document defaults to today, the current year as its exercise, and Pendent. An
        // existing one comes from ObtenirRegularitzacioReq, which yields null when the key is
        // missing.
        ModelCarregat = keyDoc == 0
            ? new RegularitzacioModel { Data = DateTime.Today, CodiExercici = DateTime.Today.Year, Estat = EstatRegularitzacio.Pendent }
            : await mediator.Send(new ObtenirRegularitzacioReq(keyDoc));
        // The `with { }` copy gives the form its own record instance to edit, so ModelCarregat
        // keeps the values as loaded or saved.
        EditModel = ModelCarregat is null ? null : ModelCarregat with { };
    });

    /// <summary>
    /// Torna a carregar la regularització; els canvis sense guardar de la capçalera es mantenen.
    /// </summary>
    public async Task RefreshFormAsync()
    {
        // The edit copy is captured before the reload because CarregarAsync replaces EditModel. It
        // is restored afterwards only when there were changes.
        var editModel = HiHaCanvis ? EditModel : null;
        await CarregarAsync(RootModel.KeyDoc);
        if (editModel is not null) EditModel = editModel;
    }

    /// <summary>
    /// For exercise 2026, series A and code 1, the title reads "Regularització 2026/A/1".
    /// </summary>
    public string SetejaToolbarTitle() => EsNou
        ? BuscarTrad("Nova regularització")
        : $"{BuscarTrad("Regularització")} {RootModel.CodiExercici}/{RootModel.CodiSerie}/{RootModel.CodiRegularitzacio}";

    /// <summary>
    /// A document in state Tancada can't be edited.
    /// </summary>
    public override bool GetIsFormReadOnly() => RootModel.Estat == EstatRegularitzacio.Tancada;

    public bool GetIsCodiReadOnly() => !EsNou;

    public bool GetDependentTabsVisible() => !EsNou;

    /// <summary>
    /// Both branches reload only when MostrarResultat returns true. A new document is reloaded
    /// under the key that the create response returns.
    /// </summary>
    protected override async Task GuardarAsync()
    {
        if (EsNou)
        {
            var res = await mediator.Send(EditModel.ToAltaReq());
            if (MostrarResultat(res.Succeeded, res.Data.ResultMessage)) await CarregarAsync(res.Data.PkeysDto.KeyDoc);
        }
        else
        {
            var res = await mediator.Send(EditModel.ToModificarReq());
            if (MostrarResultat(res.Succeeded, res.Data.ResultMessage)) await CarregarAsync(RootModel.KeyDoc);
        }
    }

    protected override async Task EliminarAsync()
    {
        // The delete request is built from RootModel, the loaded record, not from the edited copy.
        // Closing follows only on success.
        var res = await mediator.Send(RootModel.ToEliminarReq());
        if (MostrarResultat(res.Succeeded, res.Data.ResultMessage)) await TancarAsync();
    }

    protected override Task TancarAsync()
    {
        // Closing always leaves for the application's base URI.
        navigationManager.NavigateTo(navigationManager.BaseUri);
        return Task.CompletedTask;
    }
    #endregion

    #region EventHandlers

    public async Task OnDropDownMagatzemVisibleChangedAsync(bool visible)
    {
        // The list is queried again each time the dropdown opens and is left unchanged when it
        // closes.
        if (visible) MagatzemsDataSource = await mediator.Send(new ObtenirMagatzemsReq());
    }
    #endregion
}
