/*
 * Runs the plug-in's command handlers end to end against SQLite, sending requests through MediatR
 * and then reading the database with a separate context to check what was stored. Two helpers
 * create a document and a line and assert they succeeded, so later steps start from known keys.
 * The cases pin down the answers: 1-based numbering, 0 with a not-found message, -1 for a request
 * failing validation, and -2 with a rollback when the database throws.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Domain.Entities;
using MyApp.Regularitzacions.StdFormPlugin.Data.Requests;

namespace Tests;

public class CommandTests
{
    /// <summary>
    /// xUnit builds a new instance of this class for each test, so each test gets its own service
    /// provider from AddPluginOverSqlite.
    /// </summary>
    private readonly IServiceProvider _services = new ServiceCollection().AddPluginOverSqlite().BuildServiceProvider();

    private async Task<int> AltaDocument(string serie = "A")
    {
        // Warehouse M1 lets the header validator pass; the new document's key is read from
        // PkeysDto in the response.
        var res = await _services.Send(new AltaRegularitzacioReq { CodiExercici = 2026, CodiSerie = serie, Data = new DateTime(2026, 3, 1), CodiMagatzem = "M1" });
        Assert.True(res.Succeeded);
        return res.Data.PkeysDto.KeyDoc;
    }

    private async Task<int> AltaLinia(int keyDoc, string codiArticle = "A1")
    {
        // Quantitat2 of 5 and PercentCostMig of 1.5 are the values AltaArticle_AddsNumberedLines
        // checks on the stored line.
        var res = await _services.Send(new AltaRegularitzacioArticleReq { KeyDoc = keyDoc, CodiArticle = codiArticle, Descripcio = "Cargol", Quantitat2 = 5, PercentCostMig = 1.5m });
        Assert.True(res.Succeeded);
        return res.Data.PkeysReq.Linia;
    }

    [Fact]
    public async Task Alta_CreatesDocumentNumberedWithinItsExerciciAndSerie()
    {
        var primer = await AltaDocument();
        var segon = await AltaDocument();
        var altraSerie = await AltaDocument("B");

        using var db = _services.Db();
        var codis = await db.Set<Regularitzacio>().OrderBy(r => r.KeyDoc).Select(r => new { r.KeyDoc, r.CodiRegularitzacio }).ToListAsync();
        // Two documents in sèrie A get CodiRegularitzacio 1 and 2, while the first in sèrie B
        // starts again at 1, so numbering runs per exercici and sèrie.
        Assert.Equal([(primer, 1), (segon, 2), (altraSerie, 1)], codis.Select(c => (c.KeyDoc, c.CodiRegularitzacio)));
    }

    [Fact]
    public async Task Modificar_ChangesTheHeader()
    {
        var keyDoc = await AltaDocument();

        var res = await _services.Send(new ModificarRegularitzacioReq { KeyDoc = keyDoc, Referencia = "Inventari", Data = new DateTime(2026, 4, 2), CodiMagatzem = "M2", Notes = "Revisat" });

        Assert.True(res.Succeeded);
        Assert.Equal("Operació realitzada correctament", res.Data.ResultMessage);
        using var db = _services.Db();
        var doc = await db.FindAsync<Regularitzacio>(keyDoc);
        Assert.Equal(("Inventari", new DateTime(2026, 4, 2), "M2", "Revisat"), (doc.Referencia, doc.Data, doc.CodiMagatzem, doc.Notes));
    }

    [Fact]
    public async Task Eliminar_RemovesTheDocumentWithItsLines()
    {
        var keyDoc = await AltaDocument();
        await AltaLinia(keyDoc);

        var res = await _services.Send(new EliminarRegularitzacioReq { KeyDoc = keyDoc });

        Assert.True(res.Succeeded);
        using var db = _services.Db();
        Assert.Equal(0, await db.Set<Regularitzacio>().CountAsync());
        // Counts line rows straight from the RegularitzacioArticle table, so lines left without
        // their document would still show; the column is aliased Value because EF Core's
        // SqlQueryRaw for a scalar type reads that column.
        Assert.Equal(0, await db.Database.SqlQueryRaw<int>("SELECT COUNT(*) AS Value FROM RegularitzacioArticle").SingleAsync());
    }

    [Fact]
    public async Task AltaArticle_AddsNumberedLines()
    {
        var keyDoc = await AltaDocument();

        Assert.Equal(1, await AltaLinia(keyDoc));
        Assert.Equal(2, await AltaLinia(keyDoc, "A2"));

        using var db = _services.Db();
        var linia = (await db.FindAsync<Regularitzacio>(keyDoc)).Articles.Single(a => a.Linia == 2);
        Assert.Equal(("A2", 5m, 1.5m), (linia.CodiArticle, linia.Quantitat2, linia.PercentCostMig));
    }

    [Fact]
    public async Task ModificarArticle_ChangesTheLine()
    {
        var keyDoc = await AltaDocument();
        var linia = await AltaLinia(keyDoc);

        // A negative Quantitat2 of -2 is stored as given, since the validator checks only the keys
        // and CodiArticle.
        var res = await _services.Send(new ModificarRegularitzacioArticleReq { KeyDoc = keyDoc, Linia = linia, CodiArticle = "A2", CodiSerieLot = "L1", Quantitat2 = -2 });

        Assert.True(res.Succeeded);
        Assert.Equal(linia, res.Data.PkeysReq.Linia);
        using var db = _services.Db();
        var desada = (await db.FindAsync<Regularitzacio>(keyDoc)).Articles.Single();
        Assert.Equal(("A2", "L1", -2m), (desada.CodiArticle, desada.CodiSerieLot, desada.Quantitat2));
    }

    [Fact]
    public async Task EliminarArticle_RemovesOnlyThatLine()
    {
        var keyDoc = await AltaDocument();
        var primera = await AltaLinia(keyDoc);
        var segona = await AltaLinia(keyDoc);

        var res = await _services.Send(new EliminarRegularitzacioArticleReq { KeyDoc = keyDoc, Linia = primera });

        Assert.True(res.Succeeded);
        using var db = _services.Db();
        // Only the second line remains and keeps its number; the remaining lines are not
        // renumbered.
        Assert.Equal([segona], (await db.FindAsync<Regularitzacio>(keyDoc)).Articles.Select(a => a.Linia));
    }

    [Fact]
    public async Task InvalidRequest_AnswersMinusOneAndChangesNothing()
    {
        var keyDoc = await AltaDocument();

        // No CodiMagatzem here and no CodiArticle below, so both requests fail validation.
        var alta = await _services.Send(new AltaRegularitzacioReq { CodiExercici = 2026, CodiSerie = "A" });
        var linia = await _services.Send(new AltaRegularitzacioArticleReq { KeyDoc = keyDoc, Quantitat2 = 1 });

        // An invalid request still returns Data, carrying code -1 and its message.
        Assert.Equal((false, -1, "La petició no és vàlida"), (alta.Succeeded, alta.Data.ResultCode, alta.Data.ResultMessage));
        Assert.Equal((false, -1), (linia.Succeeded, linia.Data.ResultCode));
        using var db = _services.Db();
        // The valid document created first is the only one, and it has no lines.
        Assert.Empty((await db.Set<Regularitzacio>().SingleAsync()).Articles);
    }

    [Fact]
    public async Task UnknownDocumentOrLine_AnswersZeroWithItsMessage()
    {
        var keyDoc = await AltaDocument();

        var document = await _services.Send(new EliminarRegularitzacioReq { KeyDoc = keyDoc + 1 });
        var linia = await _services.Send(new ModificarRegularitzacioArticleReq { KeyDoc = keyDoc, Linia = 7, CodiArticle = "A1" });
        var eliminarLinia = await _services.Send(new EliminarRegularitzacioArticleReq { KeyDoc = keyDoc, Linia = 7 });

        foreach (var (succeeded, code, message) in new[] {
            (document.Succeeded, document.Data.ResultCode, document.Data.ResultMessage),
            (linia.Succeeded, linia.Data.ResultCode, linia.Data.ResultMessage),
            (eliminarLinia.Succeeded, eliminarLinia.Data.ResultCode, eliminarLinia.Data.ResultMessage) })
        {
            Assert.Equal((false, 0, "No s'ha trobat el registre"), (succeeded, code, message));
        }
    }

    [Fact]
    public async Task LineAddedAfterAMiddleLineWasDeleted_GetsAFreshLinia()
    {
        var keyDoc = await AltaDocument();
        await AltaLinia(keyDoc);
        var mig = await AltaLinia(keyDoc);
        await AltaLinia(keyDoc);
        await _services.Send(new EliminarRegularitzacioArticleReq { KeyDoc = keyDoc, Linia = mig });

        Assert.Equal(4, await AltaLinia(keyDoc));
    }

    [Fact]
    public async Task FailingSave_RollsBackAndAnswersMinusTwo()
    {
        var keyDoc = await AltaDocument();
        using (var db = _services.Db())
        {
            await db.Database.ExecuteSqlRawAsync("CREATE TRIGGER falla BEFORE INSERT ON RegularitzacioArticle WHEN NEW.Linia = 2 BEGIN SELECT RAISE(ABORT, 'falla'); END");
        }
        await AltaLinia(keyDoc);

        var res = await _services.Send(new AltaRegularitzacioArticleReq { KeyDoc = keyDoc, CodiArticle = "A1", Quantitat2 = 1 });

        // The failure answers -2 with the database error message, and only the first line remains,
        // so nothing of the failed insert was kept.
        Assert.Equal((false, -2, "Error de la base de dades"), (res.Succeeded, res.Data.ResultCode, res.Data.ResultMessage));
        using var check = _services.Db();
        Assert.Single((await check.FindAsync<Regularitzacio>(keyDoc)).Articles);
    }
}
