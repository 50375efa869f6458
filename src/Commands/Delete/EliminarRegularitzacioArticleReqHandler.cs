/*
 * Removes one article line, chosen by Linia, from a regularitzacio document identified by KeyDoc.
 * Handle passes the request to the base ExecuteHandlerAsync with read-committed isolation and the
 * MainHandleAsync delegate. That method validates the request, loads the document and asks it to
 * drop the line. It then saves and commits or rolls back according to the save result. The success
 * response carries only code 1 and the message, with no keys.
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


internal class EliminarRegularitzacioArticleReqHandler : EliminarReqHandlerBase<RegularitzacioArticle, EliminarRegularitzacioArticleReq, EliminarRegularitzacioArticleRes>, IRequestHandler<EliminarRegularitzacioArticleReq, Result<EliminarRegularitzacioArticleRes>>
{
    private ILogger<EliminarRegularitzacioArticleReqHandler> _logger;
    private IStringLocalizer<RegularitzacionsTranslation> _myTrad;
    private IValidator<EliminarRegularitzacioArticleReq> _validator;

    public EliminarRegularitzacioArticleReqHandler(
        IDbCtxWrapperFactory dbCtxWrapperFactory,
        ILogger<EliminarRegularitzacioArticleReqHandler> logger,
        IStringLocalizer<RegularitzacionsTranslation> trad,
        IValidator<EliminarRegularitzacioArticleReq> validator    
    ) : base(dbCtxWrapperFactory)
    {
        // Each injected dependency is checked here, so a missing registration fails when the
        // handler is built.
        _logger = logger ?? throw new ArgumentNullException("Logger not injected!");
        _myTrad = trad ?? throw new ArgumentNullException("Trad not injected!");
        _validator= validator ?? throw new ArgumentNullException("Validator not injected!");

        // Handle passes this delegate to ExecuteHandlerAsync, so it must be set here before any
        // request is handled.
        this.MainHandleDelegate = MainHandleAsync;
        this.MethodInvoker = "EliminarRegularitzacioArticleReqHandler";
    }

    public async System.Threading.Tasks.Task<Result<EliminarRegularitzacioArticleRes>> Handle(EliminarRegularitzacioArticleReq req, CancellationToken cancellationToken)
    {
        return await ExecuteHandlerAsync(req, System.Data.IsolationLevel.ReadCommitted, this.MainHandleDelegate, cancellationToken);
    }

    public async System.Threading.Tasks.Task<Result<EliminarRegularitzacioArticleRes>> MainHandleAsync(EliminarRegularitzacioArticleReq req, IDbCtxWrapper ctx, ITxWrapper tx,
                                                                                            CancellationToken cancellationToken)
    {
        var validationResult = await _validator.ValidateAsync(req);
        if (!validationResult.IsValid)
        {
            // Validation failure returns code -1 before the database is touched.
            return await FailedResponseAsync(-1);
        }


        var regularitzacio = await ctx.FindAsync<Regularitzacio>(req.KeyDoc);
        // When KeyDoc matches no document, the failure carries the current DbIResult, which this
        // method has not yet set.
        if (regularitzacio == null) return await FailedResponseAsync(this.DbIResult);


        // The line is removed through the document's EliminarArticle instead of by removing an
        // entity from ctx; this handler does not check beforehand that Linia exists on the
        // document.
        regularitzacio.EliminarArticle(req.Linia);

        // The save result is kept on DbIResult, where the branch below and CreateFailedResponse
        // both read it.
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

    public override EliminarRegularitzacioArticleRes CreateSuccedResponse(string message)
    {
        return new EliminarRegularitzacioArticleRes
        {
            ResultCode = 1,
            ResultMessage = message,
        };
    }

    public override EliminarRegularitzacioArticleRes CreateFailedResponse(string message)
    {
        // The code comes from DbIResult rather than from a parameter, so it reflects the last
        // stored result.
        return new EliminarRegularitzacioArticleRes
        {
            ResultCode = this.DbIResult,
            ResultMessage = message
        };
    }


    public override string GetTranslation(int dbResult)
    {
       // DbResultsMap turns the numeric result into a message key, which is then localized.
       return  _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult));
    }

    public override void LogError(Exception ex, string message)
    {
        _logger.LogError(ex, message);
    }


}
