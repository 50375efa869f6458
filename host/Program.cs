/*
 * Configures and starts the Blazor Server host: interactive Razor components, a SQLite context
 * factory wrapped for the request handlers, the form plugin and toasts. Before serving, it creates
 * the schema and seeds sample data into an empty database.
 */
using Blazored.Toast;
using Dotnetsvcs.DbCtx.Abstractions;
using Microsoft.EntityFrameworkCore;
using MyApp.Domain.Entities;
using MyApp.Persistence;
using MyApp.Regularitzacions.Host.Components;
using MyApp.Regularitzacions.StdFormPlugin;

var builder = WebApplication.CreateBuilder(args);
// Els fitxers estàtics dels projectes i paquets (blazor.web.js, _content/...) també fora de Development.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
// Registers a factory rather than a scoped context, so each user of it creates and disposes its
// own short-lived context.
builder.Services.AddDbContextFactory<MyAppDbContext>(o =>
    o.UseSqlite(builder.Configuration.GetConnectionString("Regularitzacions")));
builder.Services.AddSingleton<IDbCtxWrapperFactory, DbCtxWrapperFactory<MyAppDbContext>>();
builder.Services.AddRegularitzacionsStdFormPlugin();
builder.Services.AddBlazoredToast();

var app = builder.Build();
// The using block disposes this context before the app starts serving.
using (var db = app.Services.GetRequiredService<IDbContextFactory<MyAppDbContext>>().CreateDbContext())
{
    // La base de dades i, si és buida, unes dades de mostra.
    db.Database.EnsureCreated();
    // Only Magatzem is checked. If it has rows, nothing is seeded, even when the other tables are
    // empty.
    if (!db.Set<Magatzem>().Any())
    {
        // The closed document 2024/R/1 means the next document created in exercici 2024, serie R,
        // gets number 2. Its KeyDoc is left for the database to generate. Its line sets Linia 1
        // explicitly, because Linia is never generated.
        db.AddRange(
            new Magatzem { CodiMagatzem = "M1", NomMagatzem = "Central" },
            new Magatzem { CodiMagatzem = "M2", NomMagatzem = "Botiga" },
            new Article { CodiArticle = "A1", NomArticle = "Cargol", CodiFamilia = "F1", CodiUnitatArticle = "UN", PreuCostMig = 1.5m },
            new Article { CodiArticle = "A2", NomArticle = "Vi", CodiFamilia = "F2", CodiUnitatArticle = "AMP", CodiTipusSerial = "L", PreuCostMig = 8m },
            new Article { CodiArticle = "A3", NomArticle = "Oli", CodiFamilia = "F2", CodiUnitatArticle = "L", PreuCostMig = 4m },
            new ExistenciaSerieLot { CodiArticle = "A1", CodiMagatzem = "M1", Existencia = 10 },
            new ExistenciaSerieLot { CodiArticle = "A3", CodiMagatzem = "M2", Existencia = 6 },
            new ExistenciaSerieLot { CodiArticle = "A2", CodiMagatzem = "M1", CodiSerieLot = "L1", Existencia = 4 },
            new ExistenciaSerieLot { CodiArticle = "A2", CodiMagatzem = "M1", CodiSerieLot = "L2", Existencia = 3 },
            new Regularitzacio
            {
                CodiExercici = 2024, CodiSerie = "R", CodiRegularitzacio = 1, Estat = EstatRegularitzacio.Tancada,
                Data = new DateTime(2024, 12, 31), CodiMagatzem = "M1", Referencia = "Inventari",
                Articles = [new() { Linia = 1, Id = Guid.NewGuid(), CodiArticle = "A1", Descripcio = "Cargol",
                    CodiFamilia = "F1", CodiUnitatArticle = "UN", Quantitat2 = -2, PercentCostMig = 1.5m }]
            });
        db.SaveChanges();
    }
}

app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
