/*
 * Carries a new article line for an existing regularització through MediatR, answered with a
 * Result of AltaRegularitzacioArticleRes. Its validator, registered by the plug-in start with the
 * assembly's others, requires a positive KeyDoc and a non-empty CodiArticle.
 */
using FluentValidation;
using MediatR;
using MyApp.Common.Wrapper;
using MyApp.Regularitzacions.StdFormPlugin.Data.Responses;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Requests;

/// <summary>
/// Petició d'alta d'una línia d'article en una regularització.
/// </summary>
public record AltaRegularitzacioArticleReq : IRequest<Result<AltaRegularitzacioArticleRes>>
{
    #region Properties, Indexers

    /// <summary>
    /// Only the parent document is named and no line number is sent; the tests show each new line
    /// is numbered one above the highest in the document.
    /// </summary>
    public int KeyDoc { get; init; }
    public string CodiArticle { get; init; } = string.Empty;
    public string Descripcio { get; init; } = string.Empty;
    public string CodiFamilia { get; init; } = string.Empty;
    public string CodiUnitatArticle { get; init; } = string.Empty;
    public string CodiSerieLot { get; init; } = string.Empty;
    public decimal Quantitat1 { get; init; }
    public decimal Quantitat2 { get; init; }
    public decimal PercentCostMig { get; init; }
    public string Observacio { get; init; } = string.Empty;
    public string CodiTipusSerial { get; init; } = string.Empty;
    #endregion
}

/// <summary>
/// Validació de AltaRegularitzacioArticleReq.
/// </summary>
public class AltaRegularitzacioArticleReqValidator : AbstractValidator<AltaRegularitzacioArticleReq>
{
    public AltaRegularitzacioArticleReqValidator()
    {
        RuleFor(r => r.KeyDoc).GreaterThan(0);
        RuleFor(r => r.CodiArticle).NotEmpty();
    }
}
