/*
 * Builds a service collection whose database is one open in-memory SQLite connection, registers
 * the standard-form plugin over it, then creates the schema and seeds two warehouses, two articles
 * and their stock. Tests build a provider from it, open contexts with Db and dispatch requests
 * with Send.
 */
using Dotnetsvcs.DbCtx.Abstractions;
using MediatR;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Domain.Entities;
using MyApp.Persistence;
using MyApp.Regularitzacions.StdFormPlugin;

namespace Tests;

/// <summary>
/// The services a host registers, over an in-memory SQLite database with a little master data.
/// </summary>
public static class TestServices
{
    public static IServiceCollection AddPluginOverSqlite(this IServiceCollection services)
    {
        // An in-memory SQLite database exists only while its connection stays open, so this one
        // connection is kept open and shared by every context to keep one set of data.
        var connection = new SqliteConnection("Data Source=:memory:");
        connection.Open();
        services.AddLogging();
        services.AddDbContextFactory<MyAppDbContext>(o => o.UseSqlite(connection));
        services.AddSingleton<IDbCtxWrapperFactory, DbCtxWrapperFactory<MyAppDbContext>>();
        services.AddRegularitzacionsStdFormPlugin();

        // The provider is not built yet, so the schema and seed go through a context built
        // directly on the same connection.
        using var db = new MyAppDbContext(new DbContextOptionsBuilder<MyAppDbContext>().UseSqlite(connection).Options);
        db.Database.EnsureCreated();
        // Seeded stock: A1 holds 10 in M1 with no lot; A2 holds 4 in lot L1 and 3 in L2 in M1, 7
        // in all; M2 holds none.
        db.AddRange(
            new Magatzem { CodiMagatzem = "M1", NomMagatzem = "Central" },
            new Magatzem { CodiMagatzem = "M2", NomMagatzem = "Botiga" },
            new Article { CodiArticle = "A1", NomArticle = "Cargol", CodiFamilia = "F1", CodiUnitatArticle = "UN", PreuCostMig = 1.5m },
            new Article { CodiArticle = "A2", NomArticle = "Vi", CodiFamilia = "F2", CodiUnitatArticle = "AMP", CodiTipusSerial = "L", PreuCostMig = 8m },
            new ExistenciaSerieLot { CodiArticle = "A1", CodiMagatzem = "M1", Existencia = 10 },
            new ExistenciaSerieLot { CodiArticle = "A2", CodiMagatzem = "M1", CodiSerieLot = "L1", Existencia = 4 },
            new ExistenciaSerieLot { CodiArticle = "A2", CodiMagatzem = "M1", CodiSerieLot = "L2", Existencia = 3 });
        db.SaveChanges();
        return services;
    }

    /// <summary>
    /// Each call returns a new context from the factory, and the caller must dispose it.
    /// </summary>
    public static MyAppDbContext Db(this IServiceProvider services) =>
        services.GetRequiredService<IDbContextFactory<MyAppDbContext>>().CreateDbContext();

    public static Task<T> Send<T>(this IServiceProvider services, IRequest<T> request) =>
        services.GetRequiredService<IMediator>().Send(request);
}
