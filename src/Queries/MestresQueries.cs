/*
 * Answers the lookup lists the forms need: warehouses, articles, the sèrie/lots of an article in a
 * warehouse, and that article's total stock there. Each handler opens its own context from the
 * factory and disposes it when its query finishes. The two internal static helpers return
 * unexecuted queries, so the sèrie/lot and stock handlers can add their own filters and
 * projections before anything runs.
 */
namespace MyApp.Regularitzacions.StdFormPlugin.Queries;

using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.ExistenciaSerieLotFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Domain.Entities;

using Dotnetsvcs.DbCtx.Abstractions;
using MediatR;
using Microsoft.EntityFrameworkCore;

/// <summary>Els magatzems.</summary>
public record ObtenirMagatzemsReq : IRequest<List<MagatzemMinimalRes>>;

/// <summary>Els articles.</summary>
public record ObtenirArticlesReq : IRequest<List<ArticleRegularitzacioMinimalRes>>;

/// <summary>Les sèries/lots d'un article en un magatzem.</summary>
public record ObtenirSerieLotsReq(string CodiArticle, string CodiMagatzem) : IRequest<List<SerieLotMinimalRes>>;

/// <summary>L'existència actual d'un article en un magatzem.</summary>
public record ObtenirExistenciaArticleReq(string CodiArticle, string CodiMagatzem) : IRequest<decimal>;

internal class MestresQueriesHandler(IDbCtxWrapperFactory dbCtxWrapperFactory) :
    IRequestHandler<ObtenirMagatzemsReq, List<MagatzemMinimalRes>>,
    IRequestHandler<ObtenirArticlesReq, List<ArticleRegularitzacioMinimalRes>>,
    IRequestHandler<ObtenirSerieLotsReq, List<SerieLotMinimalRes>>,
    IRequestHandler<ObtenirExistenciaArticleReq, decimal>
{
    /// <summary>
    /// A null codiArticle returns every article ordered by code; a given code keeps only rows with
    /// that exact code.
    /// </summary>
    internal static IQueryable<ArticleRegularitzacioMinimalRes> Articles(IDbCtxWrapper ctx, string codiArticle = null) =>
        ctx.Query<Article>().Where(a => codiArticle == null || a.CodiArticle == codiArticle).OrderBy(a => a.CodiArticle).Select(a => new ArticleRegularitzacioMinimalRes(
            a.CodiArticle, a.NomArticle, a.CodiFamilia, a.CodiUnitatArticle, a.CodiTipusSerial, a.PreuCostMig));

    /// <summary>
    /// Matches article and warehouse exactly and keeps rows for every sèrie/lot, including one with
    /// an empty code.
    /// </summary>
    internal static IQueryable<ExistenciaSerieLot> Existencies(IDbCtxWrapper ctx, string codiArticle, string codiMagatzem) =>
        ctx.Query<ExistenciaSerieLot>().Where(e => e.CodiArticle == codiArticle && e.CodiMagatzem == codiMagatzem);

    public async Task<List<MagatzemMinimalRes>> Handle(ObtenirMagatzemsReq req, CancellationToken cancellationToken)
    {
        await using var ctx = dbCtxWrapperFactory.Create();
        return await ctx.Query<Magatzem>().OrderBy(m => m.CodiMagatzem)
            .Select(m => new MagatzemMinimalRes(m.CodiMagatzem, m.NomMagatzem)).ToListAsync(cancellationToken);
    }

    public async Task<List<ArticleRegularitzacioMinimalRes>> Handle(ObtenirArticlesReq req, CancellationToken cancellationToken)
    {
        await using var ctx = dbCtxWrapperFactory.Create();
        return await Articles(ctx).ToListAsync(cancellationToken);
    }

    public async Task<List<SerieLotMinimalRes>> Handle(ObtenirSerieLotsReq req, CancellationToken cancellationToken)
    {
        await using var ctx = dbCtxWrapperFactory.Create();
        // Rows with an empty CodiSerieLot are left out, so only named sèrie/lots are offered, each
        // with its own stock.
        return await Existencies(ctx, req.CodiArticle, req.CodiMagatzem).Where(e => e.CodiSerieLot != string.Empty)
            .OrderBy(e => e.CodiSerieLot).Select(e => new SerieLotMinimalRes(e.CodiSerieLot, e.Existencia)).ToListAsync(cancellationToken);
    }

    public async Task<decimal> Handle(ObtenirExistenciaArticleReq req, CancellationToken cancellationToken)
    {
        await using var ctx = dbCtxWrapperFactory.Create();
        // The stock of every matching row, with or without a sèrie/lot, is loaded and then summed
        // in memory: rows of 4 and 6 give 10, and no matching row gives 0.
        var existencies = await Existencies(ctx, req.CodiArticle, req.CodiMagatzem).Select(e => e.Existencia).ToListAsync(cancellationToken);
        return existencies.Sum();
    }
}
