namespace MyApp.Common.Wrapper;

/// <summary>
/// Resultat d'una petició: si s'ha completat i les dades de la resposta.
/// </summary>
public class Result<T>
{
    public bool Succeeded { get; init; }

    public T Data { get; init; }

    public static Result<T> Success(T data) => new() { Succeeded = true, Data = data };

    public static Result<T> Fail(T data) => new() { Succeeded = false, Data = data };
}
