namespace MyApp.Application.Infrastructure.DbMessages;

/// <summary>
/// Claus dels missatges dels codis de resultat de la base de dades.
/// </summary>
public static class DbResultsMap
{
    /// <summary>
    /// &gt; 0 files escrites; 0 res trobat o escrit; -1 petició no vàlida; -2 error de base de dades.
    /// </summary>
    public static string GetDbMessageMap(int dbResult) => dbResult switch
    {
        > 0 => "Operació realitzada correctament",
        0 => "No s'ha trobat el registre",
        -1 => "La petició no és vàlida",
        _ => "Error de la base de dades",
    };
}
