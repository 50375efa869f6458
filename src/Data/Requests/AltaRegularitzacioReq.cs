/*
 * Carries the header of a new regularització; its validator only requires CodiMagatzem, so in the
 * tests a request without a warehouse answers -1.
 */
using FluentValidation;
using MediatR;
using MyApp.Common.Wrapper;
using MyApp.Regularitzacions.StdFormPlugin.Data.Responses;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Requests;

/// <summary>
/// Petició d'alta d'una regularització.
/// </summary>
public record AltaRegularitzacioReq : IRequest<Result<AltaRegularitzacioRes>>
{
    #region Properties, Indexers

    /// <summary>
    /// No key or CodiRegularitzacio is sent: the tests show the number is assigned in sequence
    /// within each CodiExercici and CodiSerie, starting at 1.
    /// </summary>
    public int CodiExercici { get; init; }
    public string CodiSerie { get; init; } = string.Empty;
    public string Referencia { get; init; } = string.Empty;
    public DateTime Data { get; init; }
    public string CodiMagatzem { get; init; } = string.Empty;
    public string Notes { get; init; } = string.Empty;
    #endregion
}

/// <summary>
/// Validació de AltaRegularitzacioReq.
/// </summary>
public class AltaRegularitzacioReqValidator : AbstractValidator<AltaRegularitzacioReq>
{
    public AltaRegularitzacioReqValidator()
    {
        RuleFor(r => r.CodiMagatzem).NotEmpty();
    }
}
