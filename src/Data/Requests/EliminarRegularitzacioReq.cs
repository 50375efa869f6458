using FluentValidation;
using MediatR;
using MyApp.Common.Wrapper;
using MyApp.Regularitzacions.StdFormPlugin.Data.Responses;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Requests;

/// <summary>
/// Petició d'eliminació d'una regularització amb les seves línies.
/// </summary>
public record EliminarRegularitzacioReq : IRequest<Result<EliminarRegularitzacioRes>>
{
    #region Properties, Indexers

    public int KeyDoc { get; init; }
    #endregion
}

/// <summary>
/// Validació de EliminarRegularitzacioReq.
/// </summary>
public class EliminarRegularitzacioReqValidator : AbstractValidator<EliminarRegularitzacioReq>
{
    public EliminarRegularitzacioReqValidator()
    {
        RuleFor(r => r.KeyDoc).GreaterThan(0);
    }
}
