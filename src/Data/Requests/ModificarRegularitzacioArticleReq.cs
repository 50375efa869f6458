/*
 * Carries the whole new content of one existing line, identified by KeyDoc and Linia, with the
 * same fields as the alta request. Its validator requires both keys above zero and a non-empty
 * CodiArticle.
 */
using FluentValidation;
using MediatR;
using MyApp.Common.Wrapper;
using MyApp.Regularitzacions.StdFormPlugin.Data.Responses;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Requests;

/// <summary>
/// Petició de modificació d'una línia d'article d'una regularització.
/// </summary>
public record ModificarRegularitzacioArticleReq : IRequest<Result<ModificarRegularitzacioArticleRes>>
{
    #region Properties, Indexers

    public int KeyDoc { get; init; }
    /// <summary>
    /// KeyDoc and Linia only select the line; the tests show the answer echoes the same Linia, and
    /// an unknown one answers 0.
    /// </summary>
    public int Linia { get; init; }
    public string CodiArticle { get; init; } = string.Empty;
    public string Descripcio { get; init; } = string.Empty;
    public string CodiFamilia { get; init; } = string.Empty;
    public string CodiUnitatArticle { get; init; } = string.Empty;
    /// <summary>
    /// An empty string here is what the mapping sends when the model has no sèrie/lot.
    /// </summary>
    public string CodiSerieLot { get; init; } = string.Empty;
    public decimal Quantitat1 { get; init; }
    public decimal Quantitat2 { get; init; }
    public decimal PercentCostMig { get; init; }
    public string Observacio { get; init; } = string.Empty;
    public string CodiTipusSerial { get; init; } = string.Empty;
    #endregion
}

/// <summary>
/// Validació de ModificarRegularitzacioArticleReq.
/// </summary>
public class ModificarRegularitzacioArticleReqValidator : AbstractValidator<ModificarRegularitzacioArticleReq>
{
    public ModificarRegularitzacioArticleReqValidator()
    {
        RuleFor(r => r.KeyDoc).GreaterThan(0);
        RuleFor(r => r.Linia).GreaterThan(0);
        RuleFor(r => r.CodiArticle).NotEmpty();
    }
}
