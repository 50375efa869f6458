/*
 * Turns a line's edit model into the alta, modificar and eliminar requests, and rebuilds the model
 * from a stored RegularitzacioArticle plus the article, sèrie/lot and stock the caller looks up
 * separately. The requests carry codes, so each selected object is flattened to its code going out
 * and must be supplied back whole coming in.
 */
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.ExistenciaSerieLotFeatures.Projections;
using MyApp.Domain.Entities;
using MyApp.Regularitzacions.StdFormPlugin.Data.Models;
using MyApp.Regularitzacions.StdFormPlugin.Data.Requests;

namespace MyApp.RegularitzacioArticles.StdFormPlugin.Mapping;

/// <summary>
/// Del model d'una línia a les peticions, i de la línia al model.
/// </summary>
public static class RegularitzacioArticleMapping
{
    /// <summary>
    /// With no article chosen, CodiArticle becomes null and the request's validator rejects it;
    /// with no sèrie/lot, CodiSerieLot falls back to an empty string. PreuCostMig is sent as
    /// PercentCostMig.
    /// </summary>
    public static AltaRegularitzacioArticleReq ToAltaReq(this RegularitzacioArticleModel model) => new()
    {
        KeyDoc = model.KeyDoc,
        CodiArticle = model.Article?.CodiArticle,
        Descripcio = model.Descripcio,
        CodiFamilia = model.CodiFamilia,
        CodiUnitatArticle = model.CodiUnitatArticle,
        CodiSerieLot = model.SerieLot?.CodiSerieLot ?? string.Empty,
        Quantitat1 = model.Quantitat1,
        Quantitat2 = model.Quantitat2,
        PercentCostMig = model.PreuCostMig,
        Observacio = model.Observacio,
        CodiTipusSerial = model.CodiTipusSerial
    };

    /// <summary>
    /// Same fields as ToAltaReq plus Linia, which picks the stored line to rewrite.
    /// </summary>
    public static ModificarRegularitzacioArticleReq ToModificarReq(this RegularitzacioArticleModel model) => new()
    {
        KeyDoc = model.KeyDoc,
        Linia = model.Linia,
        CodiArticle = model.Article?.CodiArticle,
        Descripcio = model.Descripcio,
        CodiFamilia = model.CodiFamilia,
        CodiUnitatArticle = model.CodiUnitatArticle,
        CodiSerieLot = model.SerieLot?.CodiSerieLot ?? string.Empty,
        Quantitat1 = model.Quantitat1,
        Quantitat2 = model.Quantitat2,
        PercentCostMig = model.PreuCostMig,
        Observacio = model.Observacio,
        CodiTipusSerial = model.CodiTipusSerial
    };

    public static EliminarRegularitzacioArticleReq ToEliminarReq(this RegularitzacioArticleModel model) =>
        new() { KeyDoc = model.KeyDoc, Linia = model.Linia };

    /// <summary>
    /// ExistenciaActual comes from the caller, not from the line, so NovaExistencia is that stock
    /// plus Quantitat2: a stock of 10 with Quantitat2 of -2 gives 8.
    /// </summary>
    public static RegularitzacioArticleModel ToModel(this RegularitzacioArticle linia, ArticleRegularitzacioMinimalRes article,
        SerieLotMinimalRes serieLot, decimal existenciaActual) => new()
    {
        KeyDoc = linia.KeyDoc,
        Linia = linia.Linia,
        Article = article,
        Descripcio = linia.Descripcio,
        CodiUnitatArticle = linia.CodiUnitatArticle,
        CodiFamilia = linia.CodiFamilia,
        CodiTipusSerial = linia.CodiTipusSerial,
        SerieLot = serieLot,
        Quantitat1 = linia.Quantitat1,
        Quantitat2 = linia.Quantitat2,
        PreuCostMig = linia.PercentCostMig,
        ExistenciaActual = existenciaActual,
        Observacio = linia.Observacio
    };
}
