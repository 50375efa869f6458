/*
 * Turns the header edit model into the three header requests and rebuilds it from a stored
 * Regularitzacio with the warehouse object the caller supplies.
 */
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Domain.Entities;
using MyApp.Regularitzacions.StdFormPlugin.Data.Models;
using MyApp.Regularitzacions.StdFormPlugin.Data.Requests;

namespace MyApp.Regularitzacions.StdFormPlugin.Mapping;

/// <summary>
/// Del model de la capçalera a les peticions, i del document al model.
/// </summary>
public static class RegularitzacioMapping
{
    /// <summary>
    /// A model without Magatzem gives a null CodiMagatzem, which the request validator rejects; no
    /// KeyDoc is sent because the document does not exist yet.
    /// </summary>
    public static AltaRegularitzacioReq ToAltaReq(this RegularitzacioModel model) => new()
    {
        CodiExercici = model.CodiExercici,
        CodiSerie = model.CodiSerie,
        Referencia = model.Referencia,
        Data = model.Data,
        CodiMagatzem = model.Magatzem?.CodiMagatzem,
        Notes = model.Notes
    };

    public static ModificarRegularitzacioReq ToModificarReq(this RegularitzacioModel model) => new()
    {
        KeyDoc = model.KeyDoc,
        Referencia = model.Referencia,
        Data = model.Data,
        CodiMagatzem = model.Magatzem?.CodiMagatzem,
        Notes = model.Notes
    };

    public static EliminarRegularitzacioReq ToEliminarReq(this RegularitzacioModel model) => new() { KeyDoc = model.KeyDoc };

    /// <summary>
    /// DecimalPreu is not set here, so a rebuilt model keeps its default of 2; Estat and
    /// CodiRegularitzacio are read back, but no request sends them.
    /// </summary>
    public static RegularitzacioModel ToModel(this Regularitzacio regularitzacio, MagatzemMinimalRes magatzem) => new()
    {
        KeyDoc = regularitzacio.KeyDoc,
        CodiExercici = regularitzacio.CodiExercici,
        CodiSerie = regularitzacio.CodiSerie,
        CodiRegularitzacio = regularitzacio.CodiRegularitzacio,
        Estat = regularitzacio.Estat,
        Referencia = regularitzacio.Referencia,
        Data = regularitzacio.Data,
        Magatzem = magatzem,
        Notes = regularitzacio.Notes
    };
}
