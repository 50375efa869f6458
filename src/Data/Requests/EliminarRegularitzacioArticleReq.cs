/*
 * Names one line to delete by document key and line number, and both must be greater than zero, so
 * the default zero of an unset key fails validation.
 */
using FluentValidation;
using MediatR;
using MyApp.Common.Wrapper;
using MyApp.Regularitzacions.StdFormPlugin.Data.Responses;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Requests;

/// <summary>
/// Petició d'eliminació d'una línia d'article d'una regularització.
/// </summary>
public record EliminarRegularitzacioArticleReq : IRequest<Result<EliminarRegularitzacioArticleRes>>
{
    #region Properties, Indexers

    public int KeyDoc { get; init; }
    /// <summary>
    /// In the tests, a Linia that does not exist in the document answers 0 with the not-found
    /// message.
    /// </summary>
    public int Linia { get; init; }
    #endregion
}

/// <summary>
/// Validació de EliminarRegularitzacioArticleReq.
/// </summary>
public class EliminarRegularitzacioArticleReqValidator : AbstractValidator<EliminarRegularitzacioArticleReq>
{
    public EliminarRegularitzacioArticleReqValidator()
    {
        RuleFor(r => r.KeyDoc).GreaterThan(0);
        RuleFor(r => r.Linia).GreaterThan(0);
    }
}
