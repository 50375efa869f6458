namespace MyApp.Application.Features.MagatzemFeatures.Projections
{
    /// <summary>Magatzem per a les llistes.</summary>
    public record MagatzemMinimalRes(string CodiMagatzem, string NomMagatzem);
}

namespace MyApp.Application.Features.ArticleFeatures.Projections
{
    /// <summary>Article per a les línies de regularització, amb el que la línia en pren.</summary>
    public record ArticleRegularitzacioMinimalRes(string CodiArticle, string NomArticle, string CodiFamilia,
        string CodiUnitatArticle, string CodiTipusSerial, decimal PreuCostMig);
}

namespace MyApp.Application.Features.ExistenciaSerieLotFeatures.Projections
{
    /// <summary>Sèrie/lot d'un article en un magatzem, amb la seva existència.</summary>
    public record SerieLotMinimalRes(string CodiSerieLot, decimal Existencia);
}
