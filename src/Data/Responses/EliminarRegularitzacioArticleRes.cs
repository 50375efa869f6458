using MyApp.Application.Infrastructure.Interfaces.Commands;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Responses;

/// <summary>
/// Classe de resposta Eliminar d'objectes de la classe RegularitzacioArticle.
/// </summary>
public record EliminarRegularitzacioArticleRes : IEliminarRes
{
    #region Constructors

    /// <summary>
    /// Constructor initialization
    /// </summary>
    public EliminarRegularitzacioArticleRes()
    {
    }
    #endregion

    #region Properties, Indexers

    /// <summary>
    /// Codi de resultat del procés d'eliminació (0 si s'ha eliminat correctament)
    /// </summary>
    public int ResultCode { get; init; }

    /// <summary>
    /// Missatge amb el resultat del procés d'eliminació (mostra el missatge d'error si s'ha produït algun error que impedeix eliminar)
    /// </summary>
    public string ResultMessage { get; init; } = string.Empty;
    #endregion

    #region Methods
    #endregion

    #region EventHandlers
    #endregion
}
