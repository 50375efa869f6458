namespace MyApp.Regularitzacions.StdFormPlugin.Infrastructure;

using MyApp.Common.Wrapper;

using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;

using System.Data;

/// <summary>
/// Base dels gestors de les comandes: obre un context i una transacció per petició, executa
/// MainHandleDelegate i construeix les respostes a partir del codi de resultat DbIResult.
/// </summary>
public abstract class ReqHandlerBase<TEntity, TReq, TRes>
{
    private readonly IDbCtxWrapperFactory _dbCtxWrapperFactory;

    protected ReqHandlerBase(IDbCtxWrapperFactory dbCtxWrapperFactory)
    {
        _dbCtxWrapperFactory = dbCtxWrapperFactory ?? throw new ArgumentNullException("DbCtxWrapperFactory not injected!");
    }

    #region Properties, Indexers

    /// <summary>
    /// Procés principal de la petició, dins del context i la transacció oberts.
    /// </summary>
    protected Func<TReq, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<TRes>>> MainHandleDelegate { get; set; }

    /// <summary>
    /// Nom del gestor, per als missatges del registre.
    /// </summary>
    protected string MethodInvoker { get; set; } = string.Empty;

    /// <summary>
    /// Codi de resultat: &gt; 0 files escrites, 0 res trobat o escrit, -1 petició no vàlida, -2 error.
    /// </summary>
    protected int DbIResult { get; set; }
    #endregion

    #region Methods

    protected bool IsDbSuccess(int dbResult) => dbResult > 0;

    /// <summary>
    /// Executa el procés dins d'una transacció; una excepció es registra, es desfà i respon -2.
    /// </summary>
    protected async Task<Result<TRes>> ExecuteHandlerAsync(TReq req, IsolationLevel isolationLevel,
        Func<TReq, IDbCtxWrapper, ITxWrapper, CancellationToken, Task<Result<TRes>>> handle,
        CancellationToken cancellationToken)
    {
        await using var ctx = _dbCtxWrapperFactory.Create();
        await using var tx = await ctx.BeginTransactionAsync(isolationLevel);
        try
        {
            return await handle(req, ctx, tx, cancellationToken);
        }
        catch (Exception ex)
        {
            LogError(ex, $"{MethodInvoker}: {ex.Message}");
            await tx.RollbackAsync();
            return await FailedResponseAsync(-2);
        }
    }

    protected Task<Result<TRes>> FailedResponseAsync(int dbResult)
    {
        DbIResult = dbResult;
        return Task.FromResult(Result<TRes>.Fail(CreateFailedResponse(GetTranslation(dbResult))));
    }

    protected Task<Result<TRes>> SuccedResponseAsync() =>
        Task.FromResult(Result<TRes>.Success(CreateSuccedResponse(GetTranslation(DbIResult))));

    public abstract TRes CreateSuccedResponse(string message);

    public abstract TRes CreateFailedResponse(string message);

    public abstract string GetTranslation(int dbResult);

    public abstract void LogError(Exception ex, string message);
    #endregion
}

/// <summary>Base dels gestors d'alta.</summary>
public abstract class AltaReqHandlerBase<TEntity, TReq, TRes>(IDbCtxWrapperFactory dbCtxWrapperFactory)
    : ReqHandlerBase<TEntity, TReq, TRes>(dbCtxWrapperFactory);

/// <summary>Base dels gestors de modificació.</summary>
public abstract class ModificarReqHandlerBase<TEntity, TReq, TRes>(IDbCtxWrapperFactory dbCtxWrapperFactory)
    : ReqHandlerBase<TEntity, TReq, TRes>(dbCtxWrapperFactory);

/// <summary>Base dels gestors d'eliminació.</summary>
public abstract class EliminarReqHandlerBase<TEntity, TReq, TRes>(IDbCtxWrapperFactory dbCtxWrapperFactory)
    : ReqHandlerBase<TEntity, TReq, TRes>(dbCtxWrapperFactory);
