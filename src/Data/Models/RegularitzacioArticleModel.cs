using FluentValidation;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.ExistenciaSerieLotFeatures.Projections;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Models;

/// <summary>
/// Model d'edició d'una línia d'article. És un record: hi ha canvis sense guardar quan difereix
/// del model carregat.
/// </summary>
public record RegularitzacioArticleModel
{
    #region Properties, Indexers

    public int KeyDoc { get; set; }

    public int Linia { get; set; }

    public ArticleRegularitzacioMinimalRes Article { get; set; }

    public string Descripcio { get; set; } = string.Empty;

    public string CodiUnitatArticle { get; set; } = string.Empty;

    public string CodiFamilia { get; set; } = string.Empty;

    public string CodiTipusSerial { get; set; } = string.Empty;

    public SerieLotMinimalRes SerieLot { get; set; }

    public decimal Quantitat1 { get; set; }

    public decimal Quantitat2 { get; set; }

    public decimal PreuCostMig { get; set; }

    public decimal ExistenciaActual { get; set; }

    /// <summary>
    /// Existència actual més les unitats; establir-la estableix les unitats.
    /// </summary>
    public decimal NovaExistencia
    {
        get => ExistenciaActual + Quantitat2;
        set => Quantitat2 = value - ExistenciaActual;
    }

    public string Observacio { get; set; } = string.Empty;
    #endregion
}

/// <summary>
/// Validació del model d'una línia.
/// </summary>
public class RegularitzacioArticleModelValidator : AbstractValidator<RegularitzacioArticleModel>
{
    public RegularitzacioArticleModelValidator()
    {
        RuleFor(m => m.Article).NotNull().WithMessage("L'article és obligatori");
        RuleFor(m => m.Quantitat2).NotEmpty().WithMessage("Les unitats són obligatòries");
    }
}
