/*
 * Response contracts for create, update and delete, each carrying a result code and the message
 * text shown for it.
 */
namespace MyApp.Application.Infrastructure.Interfaces.Commands
{
    /// <summary>Resposta d'una alta.</summary>
    public interface IAltaRes
    {
        /// <summary>
        /// Codes follow the ranges of DbResultsMap, so a positive code means rows were written.
        /// </summary>
        int ResultCode { get; }
        string ResultMessage { get; }
    }

    /// <summary>Resposta d'una modificació.</summary>
    public interface IModificarRes
    {
        int ResultCode { get; }
        string ResultMessage { get; }
    }

    /// <summary>Resposta d'una eliminació.</summary>
    public interface IEliminarRes
    {
        int ResultCode { get; }
        string ResultMessage { get; }
    }
}

namespace MyApp.Application.Abstractions.Dtos
{
    /// <summary>Dades d'una consulta.</summary>
    public interface IDtoData
    {
    }
}
