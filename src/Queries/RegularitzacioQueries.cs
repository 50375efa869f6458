/*
 * Answers the regularització form's read requests through MediatR. Each handler opens its own
 * database context from the factory and disposes it when done. A document is located by primary
 * key, and its lines are read from the document's Articles collection. The header query adds the
 * warehouse's code and name. The line query adds the article's master data and the warehouse
 * stock, both as a total and for the line's lot.
 */
namespace MyApp.Regularitzacions.StdFormPlugin.Queries;

using MyApp.Application.Features.ExistenciaSerieLotFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Domain.Entities;
using MyApp.RegularitzacioArticles.StdFormPlugin.Mapping;
using MyApp.Regularitzacions.StdFormPlugin.Data.Models;
using MyApp.Regularitzacions.StdFormPlugin.Data.Responses;
using MyApp.Regularitzacions.StdFormPlugin.Mapping;

using Dotnetsvcs.DbCtx.Abstractions;
using MediatR;
using Microsoft.EntityFrameworkCore;

/// <summary>Una regularització per al formulari de capçalera; null si no existeix.</summary>
public record ObtenirRegularitzacioReq(int KeyDoc) : IRequest<RegularitzacioModel>;

/// <summary>Les línies d'una regularització per a la graella.</summary>
public record ObtenirRegularitzacioArticlesReq(int KeyDoc) : IRequest<List<ObtenirRegularitzacioArticleTabularRes>>;

/// <summary>Una línia per al formulari de línia; null si no existeix.</summary>
public record ObtenirRegularitzacioArticleReq(int KeyDoc, int Linia) : IRequest<RegularitzacioArticleModel>;

/// <summary>
/// One handler class serves all three request types, and each Handle overload works independently
/// of the others.
/// </summary>
internal class RegularitzacioQueriesHandler(IDbCtxWrapperFactory dbCtxWrapperFactory) :
    IRequestHandler<ObtenirRegularitzacioReq, RegularitzacioModel>,
    IRequestHandler<ObtenirRegularitzacioArticlesReq, List<ObtenirRegularitzacioArticleTabularRes>>,
    IRequestHandler<ObtenirRegularitzacioArticleReq, RegularitzacioArticleModel>
{
    public async Task<RegularitzacioModel> Handle(ObtenirRegularitzacioReq req, CancellationToken cancellationToken)
    {
        await using var ctx = dbCtxWrapperFactory.Create();
        // FindAsync looks the document up by its primary key, KeyDoc.
        var regularitzacio = await ctx.FindAsync<Regularitzacio>(req.KeyDoc);
        if (regularitzacio is null) return null;
        // The warehouse is matched by code. If no warehouse matches, null is passed on to ToModel.
        var magatzem = await ctx.Query<Magatzem>().Where(m => m.CodiMagatzem == regularitzacio.CodiMagatzem)
            .Select(m => new MagatzemMinimalRes(m.CodiMagatzem, m.NomMagatzem)).FirstOrDefaultAsync(cancellationToken);
        return regularitzacio.ToModel(magatzem);
    }

    public async Task<List<ObtenirRegularitzacioArticleTabularRes>> Handle(ObtenirRegularitzacioArticlesReq req, CancellationToken cancellationToken)
    {
        await using var ctx = dbCtxWrapperFactory.Create();
        var regularitzacio = await ctx.FindAsync<Regularitzacio>(req.KeyDoc);
        // A missing document gives an empty list instead of null. Lines come out sorted by Linia,
        // whatever order the collection holds.
        return (regularitzacio?.Articles ?? []).OrderBy(a => a.Linia).Select(a => new ObtenirRegularitzacioArticleTabularRes
        {
            KeyDoc = a.KeyDoc,
            Linia = a.Linia,
            CodiArticle = a.CodiArticle,
            CodiSerieLot = a.CodiSerieLot,
            CodiUnitatArticle = a.CodiUnitatArticle,
            Descripcio = a.Descripcio,
            Quantitat2 = a.Quantitat2
        }).ToList();
    }

    public async Task<RegularitzacioArticleModel> Handle(ObtenirRegularitzacioArticleReq req, CancellationToken cancellationToken)
    {
        await using var ctx = dbCtxWrapperFactory.Create();
        var regularitzacio = await ctx.FindAsync<Regularitzacio>(req.KeyDoc);
        // A missing document or a missing line number both end in null here.
        var linia = regularitzacio?.Articles.FirstOrDefault(a => a.Linia == req.Linia);
        if (linia is null) return null;
        var article = await MestresQueriesHandler.Articles(ctx, linia.CodiArticle).FirstOrDefaultAsync(cancellationToken);
        // These are the stock rows for the line's article in the document's own warehouse.
        var existencies = await MestresQueriesHandler.Existencies(ctx, linia.CodiArticle, regularitzacio.CodiMagatzem).ToListAsync(cancellationToken);
        // The lot's stock is the sum of the rows that carry that lot. With rows L1 = 3 and L2 = 7,
        // lot L2 gives 7. A lot with no row gives 0, because Sum over nothing is 0. A line without
        // a lot gets no lot object.
        var serieLot = string.IsNullOrEmpty(linia.CodiSerieLot) ? null : new SerieLotMinimalRes(linia.CodiSerieLot,
            existencies.Where(e => e.CodiSerieLot == linia.CodiSerieLot).Sum(e => e.Existencia));
        // The last argument is the article's stock across all lots. With the rows above it would
        // be 10.
        return linia.ToModel(article, serieLot, existencies.Sum(e => e.Existencia));
    }
}
