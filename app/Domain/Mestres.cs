namespace MyApp.Domain.Entities;

/// <summary>Magatzem.</summary>
public class Magatzem
{
    public string CodiMagatzem { get; set; } = string.Empty;

    public string NomMagatzem { get; set; } = string.Empty;
}

/// <summary>Article.</summary>
public class Article
{
    public string CodiArticle { get; set; } = string.Empty;

    public string NomArticle { get; set; } = string.Empty;

    public string CodiFamilia { get; set; } = string.Empty;

    public string CodiUnitatArticle { get; set; } = string.Empty;

    /// <summary>Buit si l'article no porta sèrie/lot.</summary>
    public string CodiTipusSerial { get; set; } = string.Empty;

    public decimal PreuCostMig { get; set; }
}

/// <summary>
/// Existència d'un article en un magatzem per sèrie/lot ("" si l'article no en porta).
/// </summary>
public class ExistenciaSerieLot
{
    public string CodiArticle { get; set; } = string.Empty;

    public string CodiMagatzem { get; set; } = string.Empty;

    public string CodiSerieLot { get; set; } = string.Empty;

    public decimal Existencia { get; set; }
}
