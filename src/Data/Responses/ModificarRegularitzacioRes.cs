using MyApp.Application.Infrastructure.Interfaces.Commands;

namespace MyApp.Regularitzacions.StdFormPlugin.Data.Responses;

/// <summary>
/// Classe de resposta Modificar d'objectes de la classe Regularitzacio.
/// </summary>
public record ModificarRegularitzacioRes : IModificarRes
{
    #region Constructors

    /// <summary>
    /// Constructor initialization
    /// </summary>
    public ModificarRegularitzacioRes()
    {
    }
    #endregion

    #region Properties, Indexers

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
