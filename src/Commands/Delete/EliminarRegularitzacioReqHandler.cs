/*
 * Deletes a whole regularitzacio document identified by KeyDoc as a MediatR command. Handle hands
 * the request to the base ExecuteHandlerAsync with read-committed isolation and the
 * MainHandleAsync delegate. MainHandleAsync validates the request, loads the document and removes
 * it from the context. It then saves and commits or rolls back according to the save result.
 * Responses carry only a result code and a message.
 */
namespace MyApp.Regularitzacions.StdFormPlugin.Commands.Delete;

using FluentValidation;
using MyApp.Application.Infrastructure.DbMessages;
using MyApp.Common.Wrapper;
using MyApp.Domain.Entities;
using MyApp.Regularitzacions.StdFormPlugin.Data.Requests;
using MyApp.Regularitzacions.StdFormPlugin.Data.Responses;
using MyApp.Regularitzacions.StdFormPlugin.Infrastructure;
using MyApp.Regularitzacions.StdSharedPlugin.App.Translations;

using Dotnetsvcs.DbCtx.Abstractions;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;


internal class EliminarRegularitzacioReqHandler : EliminarReqHandlerBase<Regularitzacio, EliminarRegularitzacioReq, EliminarRegularitzacioRes>, IRequestHandler<EliminarRegularitzacioReq, Result<EliminarRegularitzacioRes>>
{
    private ILogger<EliminarRegularitzacioReqHandler> _logger;
    private IStringLocalizer<RegularitzacionsTranslation> _myTrad;
    private IValidator<EliminarRegularitzacioReq> _validator;

    public EliminarRegularitzacioReqHandler(
        IDbCtxWrapperFactory dbCtxWrapperFactory,
        ILogger<EliminarRegularitzacioReqHandler> logger,
        IStringLocalizer<RegularitzacionsTranslation> trad,
        IValidator<EliminarRegularitzacioReq> validator    
    ) : base(dbCtxWrapperFactory)
    {
        // Each injected dependency is checked here, so a missing registration fails at
        // construction.
        _logger = logger ?? throw new ArgumentNullException("Logger not injected!");
        _myTrad = trad ?? throw new ArgumentNullException("Trad not injected!");
        _validator= validator ?? throw new ArgumentNullException("Validator not injected!");

        // This delegate is what Handle passes to ExecuteHandlerAsync, so it must be assigned
        // before any request is handled.
        this.MainHandleDelegate = MainHandleAsync;
        this.MethodInvoker = "EliminarRegularitzacioReqHandler";
    }

    public async System.Threading.Tasks.Task<Result<EliminarRegularitzacioRes>> Handle(EliminarRegularitzacioReq req, CancellationToken cancellationToken)
    {
        return await ExecuteHandlerAsync(req, System.Data.IsolationLevel.ReadCommitted, this.MainHandleDelegate, cancellationToken);
    }

    public async System.Threading.Tasks.Task<Result<EliminarRegularitzacioRes>> MainHandleAsync(EliminarRegularitzacioReq req, IDbCtxWrapper ctx, ITxWrapper tx,
                                                                                            CancellationToken cancellationToken)
    {
        var validationResult = await _validator.ValidateAsync(req);
        if (!validationResult.IsValid)
        {
            // An invalid request returns code -1 without loading anything.
            return await FailedResponseAsync(-1);
        }

        var regularitzacio = await ctx.FindAsync<Regularitzacio>(req.KeyDoc);
        // A KeyDoc with no matching document fails with the current DbIResult, which this method
        // has not assigned yet.
        if (regularitzacio == null) return await FailedResponseAsync(this.DbIResult);

        // Unlike the line handlers, this removes the document entity itself from ctx; the removal
        // reaches the database only at the SaveChangesAsync call below.
        ctx.Remove<Regularitzacio>(regularitzacio);

        // The save result is stored on DbIResult so it decides commit or rollback and becomes the
        // failure code.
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

    public override EliminarRegularitzacioRes CreateSuccedResponse(string message)
    {
        return new EliminarRegularitzacioRes
        {
            ResultCode = 1,
            ResultMessage = message,
        };
    }

    public override EliminarRegularitzacioRes CreateFailedResponse(string message)
    {
        // ResultCode is read from DbIResult, so it reports whatever code that field holds when
        // this is called.
        return new EliminarRegularitzacioRes
        {
            ResultCode = this.DbIResult,
            ResultMessage = message
        };
    }


    public override string GetTranslation(int dbResult)
    {
       // DbResultsMap converts the numeric result into a message key before localization.
       return  _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult));
    }

    public override void LogError(Exception ex, string message)
    {
        _logger.LogError(ex, message);
    }


}
