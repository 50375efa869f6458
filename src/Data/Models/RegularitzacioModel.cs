using FluentValidation;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Domain.Entities;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Models;

/// <summary>
/// Model d'edició de la capçalera d'una regularització. És un record: hi ha canvis sense guardar
/// quan difereix del model carregat.
/// </summary>
public record RegularitzacioModel
{
    #region Properties, Indexers

    public int KeyDoc { get; set; }

    public int CodiExercici { get; set; }

    public string CodiSerie { get; set; } = string.Empty;

    public int CodiRegularitzacio { get; set; }

    public EstatRegularitzacio Estat { get; set; }

    public string Referencia { get; set; } = string.Empty;

    public DateTime Data { get; set; }

    public MagatzemMinimalRes Magatzem { get; set; }

    public string Notes { get; set; } = string.Empty;

    /// <summary>
    /// Decimals dels preus.
    /// </summary>
    public int DecimalPreu { get; set; } = 2;
    #endregion
}

/// <summary>
/// Validació del model de la capçalera.
/// </summary>
public class RegularitzacioModelValidator : AbstractValidator<RegularitzacioModel>
{
    public RegularitzacioModelValidator()
    {
        RuleFor(m => m.Magatzem).NotNull().WithMessage("El magatzem és obligatori");
    }
}
