/*
 * Renders the real regularització form with bUnit over the plug-in's services on SQLite. Each test
 * seeds data by sending the plug-in's own MediatR requests, then drives the page through clicks,
 * changes and submits on its markup. It then checks the rendered values, the grid rows, dialogs
 * and navigation, and the rows saved in the database. The helpers pick elements by their name
 * attributes and CSS classes, so renaming those in the components breaks the tests. Assertions
 * such as SingleAsync and Assert.Empty rely on the database holding only what the test itself
 * seeds.
 */
using AngleSharp.Dom;
using Blazored.Toast;
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MyApp.Domain.Entities;
using MyApp.Regularitzacions.StdFormPlugin.Components;
using MyApp.Regularitzacions.StdFormPlugin.Data.Requests;

namespace Tests;

/// <summary>
/// The real forms, rendered with the services the plug-in's start registers.
/// </summary>
public class FormTests : BunitContext
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own service registration.
    /// </summary>
    public FormTests()
    {
        Services.AddPluginOverSqlite();
        Services.AddBlazoredToast();
    }

    private async Task<int> Document(params string[] articles)
    {
        var keyDoc = (await Services.Send(new AltaRegularitzacioReq { CodiExercici = 2026, CodiSerie = "A", Referencia = "Inventari", Data = new DateTime(2026, 3, 1), CodiMagatzem = "M1" })).Data.PkeysDto.KeyDoc;
        foreach (var article in articles)
        {
            await Services.Send(new AltaRegularitzacioArticleReq { KeyDoc = keyDoc, CodiArticle = article, Descripcio = "Cargol", CodiUnitatArticle = "UN", Quantitat2 = 5 });
        }
        return keyDoc;
    }

    private IRenderedComponent<RegularitzacioForm> Obrir(int keyDoc)
    {
        var form = Render<RegularitzacioForm>(p => p.Add(f => f.KeyDoc, keyDoc));
        // The form loads asynchronously, so the helper waits until the form element appears before
        // the test looks inside it.
        form.WaitForElement("form[name=regularitzacio_form]");
        return form;
    }

    private static async Task<IRenderedComponent<RegularitzacioForm>> ObrirArticles(IRenderedComponent<RegularitzacioForm> form)
    {
        // Single throws when the Articles tab is missing, which is the case for a document that
        // has not been saved.
        await form.FindAll("button.tab").Single(b => b.TextContent == "Articles").ClickAsync(new());
        return form;
    }

    /// <summary>
    /// The within argument scopes the search. For example, ".ads-form-popup" reaches the line
    /// popup's Eliminar button instead of the header's button with the same name.
    /// </summary>
    private static Task Boto(IRenderedComponent<RegularitzacioForm> form, string name, string within = "") =>
        form.Find($"{within} button[name='{name}']").ClickAsync(new());

    private static async Task Triar(IRenderedComponent<RegularitzacioForm> form, string combo, string item)
    {
        // A combo opens through the toggle next to its input. The item is then chosen by its exact
        // text, such as "A1 Cargol".
        await form.Find($"input[name={combo}]").ParentElement.QuerySelector(".combo-toggle").ClickAsync(new());
        await form.FindAll(".combo-item").Single(li => li.TextContent == item).ClickAsync(new());
    }

    // The line's form sits inside the header's form, so it is reached through its component.
    private static Task GuardarLinia(IRenderedComponent<RegularitzacioForm> form) =>
        form.FindComponent<RegularitzacioArticleForm>().FindComponent<EditForm>().Find("form").SubmitAsync();

    private static string Valor(IRenderedComponent<RegularitzacioForm> form, string name) => form.Find($"[name={name}]").GetAttribute("value");

    /// <summary>
    /// Each grid row becomes its cells joined by "|". An empty lot cell shows up as two adjacent
    /// bars, as in "1|A1|Cargol||UN|5.0".
    /// </summary>
    private static List<string> Files(IRenderedComponent<RegularitzacioForm> form) =>
        form.FindAll("table.grid-articles tbody tr").Select(tr => string.Join("|", tr.QuerySelectorAll("td").Select(td => td.TextContent))).ToList();

    private async Task<RegularitzacioArticle> LiniaDesada(int keyDoc)
    {
        using var db = Services.Db();
        // SingleOrDefault returns null once the only line is deleted, and it throws if the
        // document holds more than one line.
        return (await db.FindAsync<Regularitzacio>(keyDoc)).Articles.SingleOrDefault();
    }

    [Fact]
    public async Task OpenDocument_ShowsItsFieldsAndLines()
    {
        var form = Obrir(await Document("A1"));

        Assert.Equal("Regularització 2026/A/1", form.Find("h5").TextContent);
        // The warehouse combo shows the code and the name together.
        Assert.Equal(("Inventari", "M1 Central"), (Valor(form, "referencia_textbox"), Valor(form, "magatzem_combobox")));
        await ObrirArticles(form);
        Assert.Equal(["1|A1|Cargol||UN|5.0"], Files(form));
    }

    [Fact]
    public async Task NewDocument_SaveCreatesItAndShowsTheArticlesTab()
    {
        // Key 0 opens an unsaved document, which has no Articles tab.
        var form = Obrir(0);
        Assert.DoesNotContain(form.FindAll("button.tab"), b => b.TextContent == "Articles");

        await Triar(form, "magatzem_combobox", "M2 Botiga");
        await form.Find("form").SubmitAsync();

        // The save and the reload that follows finish asynchronously, so the check is retried
        // until the tab shows up.
        form.WaitForAssertion(() => Assert.Contains(form.FindAll("button.tab"), b => b.TextContent == "Articles"));
        using var db = Services.Db();
        var doc = await db.Set<Regularitzacio>().SingleAsync();
        // The saved values confirm the defaults set when a new document is prepared: today's date
        // and state Pendent.
        Assert.Equal(("M2", DateTime.Today, EstatRegularitzacio.Pendent), (doc.CodiMagatzem, doc.Data, doc.Estat));
    }

    [Fact]
    public async Task ChangeHeader_SavesIt()
    {
        var keyDoc = await Document();
        var form = Obrir(keyDoc);
        // Guardar stays disabled while nothing has been edited.
        Assert.True(form.Find("button[name=Guardar]").HasAttribute("disabled"));
        // The saved document's codes can't be changed, so they are not offered for editing.
        Assert.True(form.Find("input[name=codi_spinedit]").HasAttribute("readonly") && form.Find("input[name=exercici_spinedit]").HasAttribute("readonly"));

        await form.Find("input[name=referencia_textbox]").ChangeAsync(new ChangeEventArgs { Value = "Recompte" });
        Assert.False(form.Find("button[name=Guardar]").HasAttribute("disabled"));
        await form.Find("form").SubmitAsync();

        using var db = Services.Db();
        Assert.Equal("Recompte", (await db.FindAsync<Regularitzacio>(keyDoc)).Referencia);
        // The reload after saving makes the edit copy match again, so Guardar becomes disabled
        // once more.
        form.WaitForAssertion(() => Assert.True(form.Find("button[name=Guardar]").HasAttribute("disabled")));
    }

    [Fact]
    public async Task DeleteDocument_AfterConfirmingRemovesItAndCloses()
    {
        var form = Obrir(await Document("A1"));

        await Boto(form, "Eliminar");
        // Deleting needs a second click on the confirmation dialog's primary button.
        await form.Find(".ads-delete .btn-primary-action").ClickAsync(new());

        using var db = Services.Db();
        Assert.Empty(db.Set<Regularitzacio>());
        Assert.Equal("http://localhost/", Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task AddLine_PickingAnArticleFillsItAndSaveShowsItInTheGrid()
    {
        var keyDoc = await Document();
        var form = Obrir(keyDoc);
        await form.Find("input[name=referencia_textbox]").ChangeAsync(new ChangeEventArgs { Value = "Recompte" });
        await ObrirArticles(form);

        await Boto(form, "Nou");
        await Triar(form, "codiarticle_combobox", "A1 Cargol");
        // Picking the article fills in its description, its unit and its current stock, here 10.
        Assert.Equal(("Cargol", "UN", "10.0"), (Valor(form, "descripcio_textedit"), Valor(form, "coditipusunitat_textbox"), Valor(form, "existenciaactual_spinedit")));
        await form.Find("input[name=quantitat2_spinedit]").ChangeAsync(new ChangeEventArgs { Value = "-3" });
        await GuardarLinia(form);

        form.WaitForAssertion(() => Assert.Equal(["1|A1|Cargol||UN|-3.0"], Files(form)));
        // A successful save closes the line popup.
        Assert.Empty(form.FindAll(".ads-form-popup"));
        Assert.Equal(1.5m, (await LiniaDesada(keyDoc)).PercentCostMig);
        // The header's unsaved change outlives the refresh that follows the line's save.
        await form.FindAll("button.tab").Single(b => b.TextContent == "Formulari").ClickAsync(new());
        Assert.Equal("Recompte", Valor(form, "referencia_textbox"));
    }

    [Fact]
    public async Task ChangeLine_SavesIt()
    {
        var keyDoc = await Document("A1");
        // Its lot L9 has no stock row in the warehouse.
        await Services.Send(new ModificarRegularitzacioArticleReq { KeyDoc = keyDoc, Linia = 1, CodiArticle = "A2", Descripcio = "Vi", CodiUnitatArticle = "AMP", CodiSerieLot = "L9", Quantitat2 = 5 });
        var form = await ObrirArticles(Obrir(keyDoc));

        // Clicking a grid row opens that line in the popup form.
        await form.Find("table.grid-articles tbody tr").ClickAsync(new());
        await form.Find("input[name=quantitat2_spinedit]").ChangeAsync(new ChangeEventArgs { Value = "7" });
        await GuardarLinia(form);

        form.WaitForAssertion(() => Assert.Equal(["1|A2|Vi|L9|AMP|7.0"], Files(form)));
        var desada = await LiniaDesada(keyDoc);
        // Lot L9 survives the save even though it has no stock row, because the line query still
        // builds a lot with zero stock.
        Assert.Equal((7m, "L9"), (desada.Quantitat2, desada.CodiSerieLot));
    }

    [Fact]
    public async Task DeleteLine_AfterConfirmingRemovesIt()
    {
        var keyDoc = await Document("A1", "A1");
        var form = await ObrirArticles(Obrir(keyDoc));
        // Line 2 is deleted elsewhere: its row, still listed, opens nothing.
        await Services.Send(new EliminarRegularitzacioArticleReq { KeyDoc = keyDoc, Linia = 2 });
        await form.FindAll("table.grid-articles tbody tr")[1].ClickAsync(new());
        Assert.Empty(form.FindAll(".ads-form-popup"));

        await form.Find("table.grid-articles tbody tr").ClickAsync(new());
        await Boto(form, "Eliminar", ".ads-form-popup");
        await form.Find(".ads-delete .btn-primary-action").ClickAsync(new());

        form.WaitForAssertion(() => Assert.Empty(Files(form)));
        Assert.Null(await LiniaDesada(keyDoc));
    }

    [Fact]
    public async Task ClosingWithUnsavedChanges_AsksAndNoKeepsTheForm()
    {
        var form = await ObrirArticles(Obrir(await Document("A1")));
        await form.Find("table.grid-articles tbody tr").ClickAsync(new());
        await form.Find("input[name=quantitat2_spinedit]").ChangeAsync(new ChangeEventArgs { Value = "9" });

        await form.Find(".popup-close").ClickAsync(new());
        // The secondary action answers no and leaves the popup open with the unsaved value.
        await form.Find(".ads-modal:not(.ads-form-popup) .btn-secondary-action").ClickAsync(new());

        Assert.Equal("9", Valor(form, "quantitat2_spinedit"));
        await Boto(form, "Tancar", ".ads-form-popup");
        // Confirming with the primary action discards the changes, closes every modal and
        // navigates to the base URI.
        await form.Find(".ads-modal:not(.ads-form-popup) .btn-primary-action").ClickAsync(new());
        Assert.Empty(form.FindAll(".ads-modal"));
        Assert.Equal("http://localhost/", Services.GetRequiredService<NavigationManager>().Uri);
    }

    [Fact]
    public async Task InvalidSubmit_OpensTheErrorsFlyout()
    {
        var form = await ObrirArticles(Obrir(await Document()));

        await Boto(form, "Nou");
        // An empty new line fails validation, which shows its message in the flyout and adds an
        // Errors button.
        await GuardarLinia(form);

        Assert.Contains("L'article és obligatori", form.Find(".validation-flyout").TextContent);
        Assert.NotNull(form.Find("button[name=Errors]"));
    }

    [Fact]
    public async Task ClosedDocument_IsReadOnly()
    {
        var keyDoc = await Document("A1");
        using (var db = Services.Db())
        {
            (await db.FindAsync<Regularitzacio>(keyDoc)).Estat = EstatRegularitzacio.Tancada;
            await db.SaveChangesAsync();
        }
        var form = Obrir(keyDoc);

        Assert.True(form.Find("button[name=Guardar]").HasAttribute("disabled"));
        Assert.True(form.Find("button[name=Eliminar]").HasAttribute("disabled"));
        Assert.True(form.Find("input[name=referencia_textbox]").HasAttribute("readonly"));
        await ObrirArticles(form);
        // With a closed document, the Articles tab offers no Nou button.
        Assert.Empty(form.FindAll("button[name=Nou]"));
    }

    [Fact]
    public async Task SerieLotList_IsEnabledOnlyForAnArticleWithSerieLots()
    {
        var form = await ObrirArticles(Obrir(await Document()));
        await Boto(form, "Nou");
        IElement SerieLot() => form.Find("input[name=serielot_combobox]").ParentElement.QuerySelector(".combo-toggle");

        await Triar(form, "codiarticle_combobox", "A1 Cargol");
        // The lot combo's toggle is enabled only for an article that has lots: A1 has none and A2
        // has some.
        Assert.True(SerieLot().HasAttribute("disabled"));
        await Triar(form, "codiarticle_combobox", "A2 Vi");
        Assert.False(SerieLot().HasAttribute("disabled"));
        await Triar(form, "serielot_combobox", "L2");

        // Picking lot L2 changes the current stock to that lot's own stock, 7, in place of the
        // article's total.
        Assert.Equal(("L2", "7.0"), (Valor(form, "serielot_combobox"), Valor(form, "existenciaactual_spinedit")));
    }

    [Fact]
    public async Task SettingNovaExistencia_SetsUnitats()
    {
        var form = await ObrirArticles(Obrir(await Document()));
        await Boto(form, "Nou");
        await Triar(form, "codiarticle_combobox", "A1 Cargol");

        // A1's current stock is 10, so a new stock of 12 sets the quantity to 12 − 10 = 2.
        await form.Find("input[name=novaexistencia_spinedit]").ChangeAsync(new ChangeEventArgs { Value = "12" });

        Assert.Equal("2.0", Valor(form, "quantitat2_spinedit"));
    }
}
