/*
 * Drives the popup form for editing one article line of a regularització, moving data between the
 * form and the mediator. ObrirAsync loads or creates the line, and the save, delete and close
 * handlers send requests and hide the popup through the shared _popupVisible flag. After a
 * successful save or delete, OnLiniesCanviades lets the owner react. Dropdown data is fetched each
 * time a dropdown opens.
 */
using Blazored.Toast.Services;
using DevExpress.Blazor;
using MediatR;
using Microsoft.Extensions.Localization;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.ExistenciaSerieLotFeatures.Projections;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Domain.Entities;
using MyApp.RegularitzacioArticles.StdFormPlugin.Mapping;
using MyApp.Regularitzacions.StdFormPlugin.Data.Models;
using MyApp.Regularitzacions.StdFormPlugin.Queries;
using MyApp.Regularitzacions.StdSharedPlugin.App.Translations;

namespace MyApp.Regularitzacions.StdFormPlugin.Components;

/// <summary>
/// Controlador del formulari emergent d'una línia d'article; l'obre la graella de línies.
/// </summary>
public class RegularitzacioArticleFormController(IMediator mediator, IStringLocalizer<RegularitzacionsTranslation> trad,
    IToastService toastService)
    : FormViewControllerBase<RegularitzacioArticleModel>(trad, toastService)
{
    /// <summary>
    /// Set true only by ObrirAsync and set false by TancarAsync and after a successful save or
    /// delete; the view reads it through GetPopupVisible.
    /// </summary>
    private bool _popupVisible;

    #region Properties, Indexers

    /// <summary>
    /// La regularització de la línia.
    /// </summary>
    public RegularitzacioModel RootModel { get; set; }

    /// <summary>
    /// S'executa quan s'ha desat o eliminat una línia.
    /// </summary>
    public Func<Task> OnLiniesCanviades { get; set; }

    public IEnumerable<ArticleRegularitzacioMinimalRes> ArticlesDataSource { get; private set; } = [];

    public IEnumerable<SerieLotMinimalRes> SerieLotsDataSource { get; private set; } = [];

    /// <summary>
    /// A line opened with 0 gets a fresh model, which counts as new while its Linia stays 0.
    /// </summary>
    protected override bool EsNou => ModelCarregat.Linia == 0;
    #endregion

    #region Methods

    /// <summary>
    /// Obre el formulari amb la línia indicada; 0 per a una de nova. Una línia que ja no existeix no s'obre.
    /// </summary>
    public async Task ObrirAsync(int linia)
    {
        // For 0, only KeyDoc is copied from the root; any other number is fetched by document key
        // and line.
        var model = linia == 0
            ? new RegularitzacioArticleModel { KeyDoc = RootModel.KeyDoc }
            : await mediator.Send(new ObtenirRegularitzacioArticleReq(RootModel.KeyDoc, linia));
        // A null result leaves the current model and popup state untouched.
        if (model is null) return;
        ModelCarregat = model;
        // The with expression gives EditModel its own record instance, so ModelCarregat keeps the
        // values as loaded.
        EditModel = ModelCarregat with { };
        ActiveTabIndex = 0;
        _popupVisible = true;
    }

    public bool GetPopupVisible() => _popupVisible;

    /// <summary>
    /// Once the regularització is Tancada, every line form is read-only.
    /// </summary>
    public override bool GetIsFormReadOnly() => RootModel.Estat == EstatRegularitzacio.Tancada;

    /// <summary>
    /// With no article chosen, or one without a serial type code, the series/lot field stays
    /// disabled.
    /// </summary>
    public bool GetSerieLotEnabled() => !string.IsNullOrEmpty(EditModel.Article?.CodiTipusSerial);

    protected override async Task GuardarAsync()
    {
        // EsNou chooses between the alta and modificar requests; both close the popup only when
        // MostrarResultat returns true.
        if (EsNou)
        {
            var res = await mediator.Send(EditModel.ToAltaReq());
            if (MostrarResultat(res.Succeeded, res.Data.ResultMessage)) await LiniesCanviadesAsync();
        }
        else
        {
            var res = await mediator.Send(EditModel.ToModificarReq());
            if (MostrarResultat(res.Succeeded, res.Data.ResultMessage)) await LiniesCanviadesAsync();
        }
    }

    protected override async Task EliminarAsync()
    {
        var res = await mediator.Send(EditModel.ToEliminarReq());
        if (MostrarResultat(res.Succeeded, res.Data.ResultMessage)) await LiniesCanviadesAsync();
    }

    protected override Task TancarAsync()
    {
        _popupVisible = false;
        return Task.CompletedTask;
    }

    private async Task LiniesCanviadesAsync()
    {
        _popupVisible = false;
        // The popup is hidden first; the callback may be unset.
        if (OnLiniesCanviades is not null) await OnLiniesCanviades();
    }
    #endregion

    #region EventHandlers

    /// <summary>
    /// Tancar el popup pregunta, i el manté obert, quan hi ha canvis sense guardar.
    /// </summary>
    public Task PopupClosingAsync(PopupClosingEventArgs e)
    {
        // Cancel is set from HiHaCanvis before TancarFormAsync runs.
        e.Cancel = HiHaCanvis;
        return TancarFormAsync();
    }

    public async Task OnDropDownArticleVisibleChangedAsync(bool visible)
    {
        // Closing the dropdown keeps the last list.
        if (visible) ArticlesDataSource = await mediator.Send(new ObtenirArticlesReq());
    }

    public async Task OnDropDownSerieLotVisibleChangedAsync(bool visible)
    {
        // Lots are filtered by the chosen article and the root's warehouse; either code may be
        // null.
        if (visible) SerieLotsDataSource = await mediator.Send(new ObtenirSerieLotsReq(EditModel.Article?.CodiArticle, RootModel.Magatzem?.CodiMagatzem));
    }

    /// <summary>
    /// Pren les dades de l'article triat i la seva existència al magatzem de la regularització.
    /// </summary>
    public async Task OnSelectedArticleEventHandlerAsync(ArticleRegularitzacioMinimalRes article)
    {
        EditModel.Descripcio = article.NomArticle;
        EditModel.CodiUnitatArticle = article.CodiUnitatArticle;
        EditModel.CodiFamilia = article.CodiFamilia;
        EditModel.CodiTipusSerial = article.CodiTipusSerial;
        EditModel.PreuCostMig = article.PreuCostMig;
        // A lot chosen for the previous article is cleared.
        EditModel.SerieLot = null;
        EditModel.ExistenciaActual = await mediator.Send(new ObtenirExistenciaArticleReq(article.CodiArticle, RootModel.Magatzem?.CodiMagatzem));
    }
    #endregion
}
