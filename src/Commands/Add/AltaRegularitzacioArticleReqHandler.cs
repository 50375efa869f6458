/*
 * Adds an article line to an existing regularitzacio document as a MediatR command. Handle passes
 * the request to the base ExecuteHandlerAsync with read-committed isolation and the
 * MainHandleAsync delegate, which receives a context and a transaction from it. MainHandleAsync
 * validates the request, loads the parent document by KeyDoc and asks it to create the line. It
 * then saves and commits or rolls back according to the save result. The created line is kept in
 * the registre field so CreateSuccedResponse can return its keys. The remaining members override
 * base hooks for building responses, translating result codes and logging.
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
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

using System;

internal class AltaRegularitzacioArticleReqHandler : AltaReqHandlerBase<RegularitzacioArticle, AltaRegularitzacioArticleReq, AltaRegularitzacioArticleRes>, IRequestHandler<AltaRegularitzacioArticleReq, Result<AltaRegularitzacioArticleRes>>
{
    private ILogger<AltaRegularitzacioArticleReqHandler> _logger;
    private IStringLocalizer<RegularitzacionsTranslation> _myTrad;
    private IValidator<AltaRegularitzacioArticleReq> _validator;

    public AltaRegularitzacioArticleReqHandler(
        IDbCtxWrapperFactory dbCtxWrapperFactory,
        IStringLocalizer<RegularitzacionsTranslation> trad,
        ILogger<AltaRegularitzacioArticleReqHandler> logger,
        IValidator<AltaRegularitzacioArticleReq> validator    
    ) : base(dbCtxWrapperFactory)
    {
        // Each injected dependency is checked here, so a missing registration fails when the
        // handler is built rather than inside a transaction.
        _logger = logger ?? throw new ArgumentNullException("Logger not injected!");
        _myTrad = trad ?? throw new ArgumentNullException("Trad not injected!");
        _validator= validator ?? throw new ArgumentNullException("Validator not injected!");

        // Handle passes this delegate to ExecuteHandlerAsync, so it has to be assigned here before
        // any request is handled.
        this.MainHandleDelegate = MainHandleAsync;
        this.MethodInvoker = "AltaRegularitzacioArticleReqHandler";
    }

    public async System.Threading.Tasks.Task<Result<AltaRegularitzacioArticleRes>> Handle(AltaRegularitzacioArticleReq req, CancellationToken cancellationToken)
    {
        // ReadCommitted is the isolation level for the transaction that reaches MainHandleAsync as
        // tx.
        return await ExecuteHandlerAsync(req, System.Data.IsolationLevel.ReadCommitted, this.MainHandleDelegate, cancellationToken);
    }

    /// <summary>
    /// Set by MainHandleAsync and read by CreateSuccedResponse, which takes the response keys from
    /// it; it is null if the handler stops before the line is created.
    /// </summary>
    RegularitzacioArticle registre=null;
    public async System.Threading.Tasks.Task<Result<AltaRegularitzacioArticleRes>> MainHandleAsync(AltaRegularitzacioArticleReq req, IDbCtxWrapper ctx, ITxWrapper tx,
                                                                                            CancellationToken cancellationToken)
    {
        // An invalid request stops here with code -1, before any database read or write.
        var validationResult = await _validator.ValidateAsync(req);
        if (!validationResult.IsValid)
        {
            return await FailedResponseAsync(-1);
        }


        var regularitzacio = await ctx.FindAsync<Regularitzacio>(req.KeyDoc);
        // When KeyDoc matches no document, the failure carries whatever DbIResult holds at this
        // point, because this method has not assigned it yet.
        if (regularitzacio == null) return await FailedResponseAsync(this.DbIResult);

        // The line is created through the loaded document's AfegirArticle rather than being added
        // to ctx directly.
        registre = this.CreateRegularitzacioArticle(regularitzacio, req);



        // The save result is stored on DbIResult because it decides the commit or rollback below
        // and is also the code CreateFailedResponse reports.
        this.DbIResult = await ctx.SaveChangesAsync(cancellationToken);

        if (this.IsDbSuccess(this.DbIResult))
        {
            // The commit happens before the response is built, so the returned keys describe a
            // committed line.
            await tx.CommitAsync();
            return await SuccedResponseAsync();
        }
        else
        {
            await tx.RollbackAsync();
            return await FailedResponseAsync(this.DbIResult);
        }


    
    }
    public override AltaRegularitzacioArticleRes CreateSuccedResponse(string message)
    {
        // Example: if registre is still null, PkeysReq comes back as KeyDoc 0 and Linia 0;
        // otherwise both values are read from the line after the save.
        return new AltaRegularitzacioArticleRes
        {
            ResultCode = 1,
            ResultMessage = message,
            PkeysReq = new RegularitzacioArticlePkeysReq 
                        { 
                            KeyDoc = registre!=null? registre.KeyDoc:0,
                            Linia = registre!=null? registre.Linia:0
                        }
        };
    }


    public override AltaRegularitzacioArticleRes CreateFailedResponse(string message)
    {
        // ResultCode is read from the DbIResult field, not from the message, so it reports
        // whatever code is stored there when this runs.
        return new AltaRegularitzacioArticleRes
        {
            ResultCode = this.DbIResult,
            ResultMessage = message
        };
    }


    public override string GetTranslation(int dbResult)
    {
       // The numeric result is first turned into a message key by DbResultsMap, and that key is
       // then localized through the regularitzacions translations.
       return  _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult));
    }

    public override void LogError(Exception ex, string message)
    {
        _logger.LogError(ex, message);
    }

    private RegularitzacioArticle CreateRegularitzacioArticle(
                                                Regularitzacio regularitzacio,
                                                AltaRegularitzacioArticleReq req)
    {
        // A new Guid is generated on every call and passed first, followed by the request fields
        // in the order AfegirArticle takes them; the returned line is what MainHandleAsync stores
        // in registre.
        return regularitzacio.AfegirArticle(
                                Guid.NewGuid(),
                                req.CodiArticle, 
                                req.Descripcio, 
                                req.CodiFamilia, 
                                req.CodiUnitatArticle, 
                                req.CodiSerieLot, 
                                req.Quantitat1, 
                                req.Quantitat2, 
                                req.PercentCostMig, 
                                req.Observacio, 
                                req.CodiTipusSerial);
    }



    /// <summary>
    /// Standard dispose pattern: calls the virtual overload with disposing set to true, then
    /// suppresses finalization.
    /// </summary>
    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
        }

       
    }
}
