/*
 * Updates one article line, chosen by Linia, inside a regularitzacio document identified by
 * KeyDoc. Handle passes the request to the base ExecuteHandlerAsync with read-committed isolation
 * and the MainHandleAsync delegate. MainHandleAsync validates the request, loads the document and
 * has it modify the line. It then saves and commits or rolls back according to the save result.
 * The modified line is kept in the registre field so CreateSuccedResponse can echo its keys.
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

internal class ModificarRegularitzacioArticleReqHandler : ModificarReqHandlerBase<RegularitzacioArticle, ModificarRegularitzacioArticleReq, ModificarRegularitzacioArticleRes>, IRequestHandler<ModificarRegularitzacioArticleReq, Result<ModificarRegularitzacioArticleRes>>
{
    private ILogger<ModificarRegularitzacioArticleReqHandler> _logger;
    private IStringLocalizer<RegularitzacionsTranslation> _myTrad;
    private IValidator<ModificarRegularitzacioArticleReq> _validator;

    public ModificarRegularitzacioArticleReqHandler(
        IDbCtxWrapperFactory dbCtxWrapperFactory,
        ILogger<ModificarRegularitzacioArticleReqHandler> logger,
        IStringLocalizer<RegularitzacionsTranslation> trad,
        IValidator<ModificarRegularitzacioArticleReq> validator    
    ) : base(dbCtxWrapperFactory)
    {
        // Each injected dependency is checked here, so a missing registration fails when the
        // handler is built.
        _logger = logger ?? throw new ArgumentNullException("Logger not injected!");
        _myTrad = trad ?? throw new ArgumentNullException("Trad not injected!");
        _validator= validator ?? throw new ArgumentNullException("Validator not injected!");

        // Handle passes this delegate to ExecuteHandlerAsync, so it has to be assigned here before
        // any request is handled.
        this.MainHandleDelegate = MainHandleAsync;
        this.MethodInvoker = "ModificarRegularitzacioArticleReqHandler";
    }

    public async System.Threading.Tasks.Task<Result<ModificarRegularitzacioArticleRes>> Handle(ModificarRegularitzacioArticleReq req, CancellationToken cancellationToken)
    {
        return await ExecuteHandlerAsync(req, System.Data.IsolationLevel.ReadCommitted, this.MainHandleDelegate, cancellationToken);
    }


    /// <summary>
    /// Written by MainHandleAsync with the line returned by ModificarArticle and read by
    /// CreateSuccedResponse; it stays null if the handler stops before the modification.
    /// </summary>
    RegularitzacioArticle registre=null;
    public async System.Threading.Tasks.Task<Result<ModificarRegularitzacioArticleRes>> MainHandleAsync(ModificarRegularitzacioArticleReq req, IDbCtxWrapper ctx, ITxWrapper tx,
                                                                                            CancellationToken cancellationToken)
    {
        var validationResult = await _validator.ValidateAsync(req);
        if (!validationResult.IsValid)
        {
            // Validation failure returns code -1 before the database is read.
            return await FailedResponseAsync(-1);
        }


        var regul = await ctx.FindAsync<Regularitzacio>(req.KeyDoc);
        // A missing document fails with the current DbIResult, which this method has not assigned
        // at this point.
        if (regul is null) return await FailedResponseAsync(this.DbIResult);


        // The change goes through the document rather than through a line loaded on its own; the
        // returned line supplies the keys for the response.
        registre = this.ModificarArticle(regul, req);

        // The save result is stored on DbIResult because it decides commit or rollback and is the
        // code CreateFailedResponse reports.
        this.DbIResult = await ctx.SaveChangesAsync(cancellationToken);

        if (this.IsDbSuccess(this.DbIResult))
        {
            // The commit comes before the response is built, so the keys returned describe a
            // committed change.
            await tx.CommitAsync();
            return await SuccedResponseAsync();
        }
        else
        {
            await tx.RollbackAsync();
            return await FailedResponseAsync(this.DbIResult);
        }


    }
    public override ModificarRegularitzacioArticleRes CreateSuccedResponse(string message)
    {
        // Example: if registre is null, PkeysReq is KeyDoc 0 and Linia 0; otherwise both values
        // are taken from the modified line.
        return new ModificarRegularitzacioArticleRes
        {
            ResultCode = 1,
            ResultMessage = message,
            PkeysReq = new RegularitzacioArticlePkeysReq
            {
                KeyDoc = registre != null ? registre.KeyDoc : 0,
                Linia = registre != null ? registre.Linia : 0
            }
        };
    }

    public override ModificarRegularitzacioArticleRes CreateFailedResponse(string message)
    {
        // ResultCode comes from the DbIResult field, not from the message argument.
        return new ModificarRegularitzacioArticleRes
        {
            ResultCode = this.DbIResult,
            ResultMessage = message
        };
    }


    public override string GetTranslation(int dbResult)
    {
       // DbResultsMap maps the numeric result to a message key, which is then localized through
       // the regularitzacions translations.
       return  _myTrad.GetString(DbResultsMap.GetDbMessageMap(dbResult));
    }

    public override void LogError(Exception ex, string message)
    {
        _logger.LogError(ex, message);
    }


    private RegularitzacioArticle ModificarArticle(
                                                Regularitzacio regularitzacio,                                                ModificarRegularitzacioArticleReq req)
    {
        // Linia is passed first to pick the line, followed by the request fields in the order the
        // document's ModificarArticle takes them; its return value becomes registre.
        return regularitzacio.ModificarArticle(
                                req.Linia, 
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


}
