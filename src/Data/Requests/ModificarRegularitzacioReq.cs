/*
 * Carries the editable header fields of an existing regularització; KeyDoc must be above zero and
 * CodiMagatzem non-empty.
 */
using FluentValidation;
using MediatR;
using MyApp.Common.Wrapper;
using MyApp.Regularitzacions.StdFormPlugin.Data.Responses;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Requests;

/// <summary>
/// Petició de modificació de la capçalera d'una regularització.
/// </summary>
public record ModificarRegularitzacioReq : IRequest<Result<ModificarRegularitzacioRes>>
{
    #region Properties, Indexers

    /// <summary>
    /// Only these four fields are carried for change; the exercici, sèrie and number fixed at alta
    /// are not part of this request.
    /// </summary>
    public int KeyDoc { get; init; }
    public string Referencia { get; init; } = string.Empty;
    public DateTime Data { get; init; }
    public string CodiMagatzem { get; init; } = string.Empty;
    public string Notes { get; init; } = string.Empty;
    #endregion
}

/// <summary>
/// Validació de ModificarRegularitzacioReq.
/// </summary>
public class ModificarRegularitzacioReqValidator : AbstractValidator<ModificarRegularitzacioReq>
{
    public ModificarRegularitzacioReqValidator()
    {
        RuleFor(r => r.KeyDoc).GreaterThan(0);
        RuleFor(r => r.CodiMagatzem).NotEmpty();
    }
}
