using MyApp.Application.Infrastructure.Interfaces.Commands;
using MyApp.Regularitzacions.StdSharedPlugin.Data.Requests;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Responses;

/// <summary>
/// Classe de resposta Modificar d'objectes de la classe RegularitzacioArticle.
/// </summary>
public record ModificarRegularitzacioArticleRes : IModificarRes
{
    #region Constructors

    /// <summary>
    /// Constructor initialization
    /// </summary>
    public ModificarRegularitzacioArticleRes()
    {
    }
    #endregion

    #region Properties, Indexers

    /// <summary>
    /// Identificador de l'entitat modificada
    /// </summary>
    public Guid Id { get; init; }

    /// <summary>
    /// Valors de les claus primàries de l'entitat modificada
    /// </summary>
    public RegularitzacioArticlePkeysReq PkeysReq { get; init; }

    /// <summary>
    /// Codi de resultat del procés de modificació (0 si s'ha modificat correctament)
    /// </summary>
    public int ResultCode { get; init; }

    /// <summary>
    /// Missatge amb el resultat del procés de modificació (mostra el missatge d'error si s'ha produït algun error que impedeix modificar)
    /// </summary>
    public string ResultMessage { get; init; } = string.Empty;
    #endregion

    #region Methods
    #endregion

    #region EventHandlers
    #endregion
}
