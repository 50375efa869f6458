/*
 * Updates the header of a regularitzacio document identified by KeyDoc as a MediatR command.
 * Handle passes the request to the base ExecuteHandlerAsync with read-committed isolation and the
 * MainHandleAsync delegate. MainHandleAsync validates the request and loads the document. It then
 * applies the new header values through the document, saves, and commits or rolls back according
 * to the save result. Responses carry only a result code and a message.
 */
namespace MyApp.Regularitzacions.StdFormPlugin.Commands.Edit;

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

internal class ModificarRegularitzacioReqHandler : ModificarReqHandlerBase<Regularitzacio, ModificarRegularitzacioReq, ModificarRegularitzacioRes>, IRequestHandler<ModificarRegularitzacioReq, Result<ModificarRegularitzacioRes>>
{
    private ILogger<ModificarRegularitzacioReqHandler> _logger;
    private IStringLocalizer<RegularitzacionsTranslation> _myTrad;
    private IValidator<ModificarRegularitzacioReq> _validator;



    public ModificarRegularitzacioReqHandler(
        IDbCtxWrapperFactory dbCtxWrapperFactory,
        ILogger<ModificarRegularitzacioReqHandler> logger,
        IStringLocalizer<RegularitzacionsTranslation> trad,
        IValidator<ModificarRegularitzacioReq> validator    
    ) : base(dbCtxWrapperFactory)
    {
        // Each injected dependency is checked here, so a missing registration fails at
        // construction rather than during a request.
        _logger = logger ?? throw new ArgumentNullException("Logger not injected!");
        _myTrad = trad ?? throw new ArgumentNullException("Trad not injected!");
        _validator= validator ?? throw new ArgumentNullException("Validator not injected!");

        // Handle passes this delegate to ExecuteHandlerAsync, so it must be set here before any
        // request is handled.
        this.MainHandleDelegate = MainHandleAsync;
        this.MethodInvoker = "ModificarRegularitzacioReqHandler";
    }

    public async System.Threading.Tasks.Task<Result<ModificarRegularitzacioRes>> Handle(ModificarRegularitzacioReq req, CancellationToken cancellationToken)
    {
        return await ExecuteHandlerAsync(req, System.Data.IsolationLevel.ReadCommitted, this.MainHandleDelegate, cancellationToken);
    }

    public async System.Threading.Tasks.Task<Result<ModificarRegularitzacioRes>> MainHandleAsync(ModificarRegularitzacioReq req, IDbCtxWrapper ctx, ITxWrapper tx,
                                                                                            CancellationToken cancellationToken)
    {
        var validationResult = await _validator.ValidateAsync(req);
        if (!validationResult.IsValid)
        {
            // An invalid request returns code -1 before any database access.
            return await FailedResponseAsync(-1);
        }


        var regularitzacio = await ctx.FindAsync<Regularitzacio>(req.KeyDoc);
        // When KeyDoc finds nothing, the failure carries whatever DbIResult holds, because this
        // method has not assigned it yet.
        if (regularitzacio == null) return await FailedResponseAsync(this.DbIResult);


        // The changes are applied to the tracked document before the save, so SaveChangesAsync
        // below is what writes them.
        this.ModificarRegularitzacio(regularitzacio, req);

        // The save result is stored on DbIResult, which decides commit or rollback and is the code
        // CreateFailedResponse reports.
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

    private void ModificarRegularitzacio(
                                        Regularitzacio regularitzacio,
                                        ModificarRegularitzacioReq cmd)
    {
        // Only Referencia, Data, CodiMagatzem and Notes are forwarded; this handler does not touch
        // the document's article lines.
        regularitzacio.ModificarRegularitzacio(cmd.Referencia, cmd.Data, cmd.CodiMagatzem, cmd.Notes);
    }

    public override ModificarRegularitzacioRes CreateSuccedResponse(string message)
    {
        return new ModificarRegularitzacioRes
        {
            ResultCode = 1,
            ResultMessage = message,
        };
    }

    public override ModificarRegularitzacioRes CreateFailedResponse(string message)
    {
        // The code is read from DbIResult, so it reports the value stored there when this is
        // called.
        return new ModificarRegularitzacioRes
        {
            ResultCode = this.DbIResult,
            ResultMessage = message
        };
    }

    public override string GetTranslation(int dbResult)
    {
       // DbResultsMap turns the numeric result into a message key before localization.
       return  _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult));
    }

    public override void LogError(Exception ex, string message)
    {
        _logger.LogError(ex, message);
    }
}
