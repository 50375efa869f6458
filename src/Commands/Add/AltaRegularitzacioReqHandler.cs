/*
 * Creates a new adjustment document inside a serializable transaction and answers with its
 * generated key. Handle passes MainHandleAsync to the base class's ExecuteHandlerAsync, which
 * supplies the context and the transaction. MainHandleAsync validates the request, numbers the
 * document after the highest CodiRegularitzacio in its exercici and serie, saves it, and then
 * commits or rolls back. The overrides build the success and failure responses, translate result
 * codes through DbResultsMap and the localizer, and log errors.
 */
namespace MyApp.Regularitzacions.StdFormPlugin.Commands.Add;

using FluentValidation;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using MyApp.Regularitzacions.StdFormPlugin.Data.Requests;
using MyApp.Regularitzacions.StdFormPlugin.Data.Responses;
using MyApp.Regularitzacions.StdFormPlugin.Infrastructure;
using MyApp.Regularitzacions.StdSharedPlugin.App.Translations;
using MyApp.Regularitzacions.StdSharedPlugin.Data.Requests;

using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

/// <summary>
/// Handles a request to create an adjustment document, numbered next within its exercici and
/// serie, and answers with its key.
/// </summary>
internal class AltaRegularitzacioReqHandler : AltaReqHandlerBase<Regularitzacio, AltaRegularitzacioReq, AltaRegularitzacioRes>, IRequestHandler<AltaRegularitzacioReq, Result<AltaRegularitzacioRes>>
{
    private ILogger<AltaRegularitzacioReqHandler> _logger;
    private IStringLocalizer<RegularitzacionsTranslation> _myTrad;
    private IValidator<AltaRegularitzacioReq> _validator;

    public AltaRegularitzacioReqHandler(
        IDbCtxWrapperFactory dbCtxWrapperFactory,
        ILogger<AltaRegularitzacioReqHandler> logger,
        IStringLocalizer<RegularitzacionsTranslation> trad,
        IValidator<AltaRegularitzacioReq> validator
    ) : base(dbCtxWrapperFactory)
    {
        // Each dependency is checked at construction, so a missing one fails when the handler is
        // built, not in the middle of a request.
        _logger = logger ?? throw new ArgumentNullException("Logger not injected!");
        _myTrad = trad ?? throw new ArgumentNullException("Trad not injected!");
        _validator = validator ?? throw new ArgumentNullException("Validator not injected!");

        this.MainHandleDelegate = MainHandleAsync;
        this.MethodInvoker = "AltaRegularitzacioReqHandler";
    }

    public async System.Threading.Tasks.Task<Result<AltaRegularitzacioRes>> Handle(AltaRegularitzacioReq req, CancellationToken cancellationToken)
    {
        // Serializable isolation is requested because the new number comes from a MAX read, and
        // that read must stay valid until the insert is saved.
        return await ExecuteHandlerAsync(req, System.Data.IsolationLevel.Serializable, this.MainHandleDelegate, cancellationToken);
    }

    /// <summary>
    /// Holds the document created by the current request so CreateSuccedResponse can return its key.
    /// </summary>
    Regularitzacio registre = null;
    public async System.Threading.Tasks.Task<Result<AltaRegularitzacioRes>> MainHandleAsync(AltaRegularitzacioReq req, IDbCtxWrapper ctx, ITxWrapper tx,
                                                                                            CancellationToken cancellationToken)
    {
        // An invalid request returns result code -1 and creates nothing.
        var validationResult = await _validator.ValidateAsync(req);
        if (!validationResult.IsValid)
        {
            return await FailedResponseAsync(-1);
        }

        // The cast to int? makes MaxAsync return null on an empty set instead of throwing, and ??
        // 0 turns that into number 1. With the seeded 2024/R/1, a request for 2024 and R gets 2,
        // and one for 2025 and R gets 1.
        var darrerCodi = await ctx.Query<Regularitzacio>()
            .Where(r => r.CodiExercici == req.CodiExercici && r.CodiSerie == req.CodiSerie)
            .MaxAsync(r => (int?)r.CodiRegularitzacio, cancellationToken) ?? 0;

        registre = new Regularitzacio
        {
            CodiExercici = req.CodiExercici,
            CodiSerie = req.CodiSerie,
            CodiRegularitzacio = darrerCodi + 1,
            Estat = EstatRegularitzacio.Pendent,
            Referencia = req.Referencia,
            Data = req.Data,
            CodiMagatzem = req.CodiMagatzem,
            Notes = req.Notes
        };
        // KeyDoc is left unset. By EF Core convention the integer key is generated by the database
        // on save, and it appears on registre afterwards.
        ctx.Add(registre);

        // The row count is kept so that a failure reports it as ResultCode.
        this.DbIResult = await ctx.SaveChangesAsync(cancellationToken);

        if (this.IsDbSuccess(this.DbIResult))
        {
            await tx.CommitAsync();
            return await SuccedResponseAsync();
        }
        else
        {
            await tx.RollbackAsync();
            return await FailedResponseAsync(this.DbIResult);
        }
    }

    public override AltaRegularitzacioRes CreateSuccedResponse(string message)
    {
        // ResultCode 1 falls in the positive range of DbResultsMap, which maps to the success
        // message.
        return new AltaRegularitzacioRes
        {
            ResultCode = 1,
            ResultMessage = message,
            PkeysDto = new RegularitzacioPkeysReq { KeyDoc = registre != null ? registre.KeyDoc : 0 }
        };
    }

    public override AltaRegularitzacioRes CreateFailedResponse(string message)
    {
        return new AltaRegularitzacioRes
        {
            ResultCode = this.DbIResult,
            ResultMessage = message
        };
    }

    /// <summary>
    /// The code is first mapped to a Catalan text, and that text is the key looked up in the
    /// module's localizer. For -1 the key is "La petició no és vàlida".
    /// </summary>
    public override string GetTranslation(int dbResult)
    {
        return _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult));
    }

    /// <summary>
    /// Passes the exception and the message to the injected logger at error level.
    /// </summary>
    public override void LogError(Exception ex, string message)
    {
        _logger.LogError(ex, message);
    }
}
