using MyApp.Application.Abstractions.Dtos;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Responses;

/// <summary>
/// Classe de resposta Obtenir dades tabular d'objectes de la classe RegularitzacioArticle.
/// </summary>
public class ObtenirRegularitzacioArticleTabularRes : IDtoData
{
    #region Constructors

    /// <summary>
    /// Constructor initialization
    /// </summary>
    public ObtenirRegularitzacioArticleTabularRes()
    {
    }
    #endregion

    #region Properties, Indexers

    /// <summary>
    /// KeyDoc propietat clau.
    /// </summary>
    public int KeyDoc { get; set; }

    /// <summary>
    /// Linia propietat clau.
    /// </summary>
    public int Linia { get; set; }

    // Properties en ordre alfabètic per a facilitar la cerca

    /// <summary>
    /// Obtenir (o establir) les dades de la propietat CodiArticle.
    /// </summary>
    public string CodiArticle { get; set; } = string.Empty;

    /// <summary>
    /// Obtenir (o establir) les dades de la propietat CodiSerieLot.
    /// </summary>
    public string CodiSerieLot { get; set; } = string.Empty;

    /// <summary>
    /// Obtenir (o establir) les dades de la propietat CodiUnitatArticle.
    /// </summary>
    public string CodiUnitatArticle { get; set; } = string.Empty;

    /// <summary>
    /// Obtenir (o establir) les dades de la propietat Descripcio.
    /// </summary>
    public string Descripcio { get; set; } = string.Empty;

    /// <summary>
    /// Obtenir (o establir) les dades de la propietat Quantitat2.
    /// </summary>
    public decimal Quantitat2 { get; set; }
    #endregion

    #region Methods
    #endregion

    #region EventHandlers
    #endregion
}
