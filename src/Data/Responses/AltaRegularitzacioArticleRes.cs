using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Regularitzacions.StdSharedPlugin.Data.Requests;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Responses;

/// <summary>
/// Classe de resposta Alta d'objectes de la classe RegularitzacioArticle.
/// </summary>
public record AltaRegularitzacioArticleRes : IAltaRes
{
    #region Constructors

    /// <summary>
    /// Constructor initialization
    /// </summary>
    public AltaRegularitzacioArticleRes()
    {
    }
    #endregion

    #region Properties, Indexers

    /// <summary>
    /// Identificador de la nova entitat (Guid.Empty si no s'ha pogut donar l'alta)
    /// </summary>
    public Guid Id { get; init; }

    /// <summary>
    /// Valors de les claus primàries de la nova entitat
    /// </summary>
    public RegularitzacioArticlePkeysReq PkeysReq { get; init; }

    /// <summary>
    /// Codi de resultat del procés d'alta (0 si s'ha donat l'alta correctament)
    /// </summary>
    public int ResultCode { get; init; }

    /// <summary>
    /// Missatge amb el resultat del procés d'alta (mostra el missatge d'error si s'ha produït algun error que impedeix donar l'alta)
    /// </summary>
    public string ResultMessage { get; init; } = string.Empty;
    #endregion

    #region Methods
    #endregion

    #region EventHandlers
    #endregion
}
