/*
 * Models a stock adjustment document that owns its article lines, together with the calls that
 * edit them. The document numbers its lines itself: AfegirArticle gives a new line the highest
 * Linia plus one, and ModificarArticle and EliminarArticle find lines by that number, so Linia
 * identifies a line within its document. When a line is added or changed through the document,
 * RegularitzacioArticle.Modificar writes its fields. ModificarRegularitzacio rewrites the editable
 * header fields.
 */
namespace MyApp.Domain.Entities;

/// <summary>
/// Estat d'una regularització; una de Tancada només es pot consultar.
/// </summary>
public enum EstatRegularitzacio
{
    /// <summary>
    /// New documents created by AltaRegularitzacioReqHandler start in this state.
    /// </summary>
    Pendent,
    Tancada
}

/// <summary>
/// Document de regularització d'estoc, amb les seves línies d'articles.
/// </summary>
public class Regularitzacio
{
    /// <summary>
    /// Key of the document. Each line copies it, and the persistence mapping uses it as the table
    /// key.
    /// </summary>
    public int KeyDoc { get; set; }

    public int CodiExercici { get; set; }

    public string CodiSerie { get; set; } = string.Empty;

    public int CodiRegularitzacio { get; set; }

    /// <summary>
    /// None of the editing methods in this class read Estat.
    /// </summary>
    public EstatRegularitzacio Estat { get; set; }

    public string Referencia { get; set; } = string.Empty;

    public DateTime Data { get; set; }

    public string CodiMagatzem { get; set; } = string.Empty;

    public string Notes { get; set; } = string.Empty;

    /// <summary>
    /// Lines owned by the document. Their Linia values are unique within it, because Linia and
    /// KeyDoc together form the line key.
    /// </summary>
    public List<RegularitzacioArticle> Articles { get; set; } = new();

    /// <summary>
    /// Afegeix una línia amb el número de línia següent al més alt.
    /// </summary>
    public RegularitzacioArticle AfegirArticle(Guid id, string codiArticle, string descripcio, string codiFamilia,
        string codiUnitatArticle, string codiSerieLot, decimal quantitat1, decimal quantitat2,
        decimal percentCostMig, string observacio, string codiTipusSerial)
    {
        var article = new RegularitzacioArticle
        {
            KeyDoc = KeyDoc,
            Linia = Articles.Count == 0 ? 1 : Articles.Max(a => a.Linia) + 1,
            Id = id,
        };
        // The fields are filled after KeyDoc, Linia and Id are set, and Modificar leaves those
        // three untouched.
        article.Modificar(codiArticle, descripcio, codiFamilia, codiUnitatArticle, codiSerieLot, quantitat1,
            quantitat2, percentCostMig, observacio, codiTipusSerial);
        Articles.Add(article);
        return article;
    }

    /// <summary>
    /// Modifica una línia; null si la línia no existeix.
    /// </summary>
    public RegularitzacioArticle ModificarArticle(int linia, string codiArticle, string descripcio, string codiFamilia,
        string codiUnitatArticle, string codiSerieLot, decimal quantitat1, decimal quantitat2,
        decimal percentCostMig, string observacio, string codiTipusSerial)
    {
        // Looks the line up by Linia. When nothing matches, article is null and the
        // null-conditional call skips the update.
        var article = Articles.FirstOrDefault(a => a.Linia == linia);
        article?.Modificar(codiArticle, descripcio, codiFamilia, codiUnitatArticle, codiSerieLot, quantitat1,
            quantitat2, percentCostMig, observacio, codiTipusSerial);
        return article;
    }

    /// <summary>
    /// Elimina una línia; no fa res si la línia no existeix.
    /// </summary>
    public void EliminarArticle(int linia)
    {
        // Removes every line with that number and renumbers nothing, so gaps stay in the sequence.
        Articles.RemoveAll(a => a.Linia == linia);
    }

    /// <summary>
    /// Rewrites only the four editable header fields. The numbering fields, Estat and the lines
    /// keep their values.
    /// </summary>
    public void ModificarRegularitzacio(string referencia, DateTime data, string codiMagatzem, string notes)
    {
        Referencia = referencia;
        Data = data;
        CodiMagatzem = codiMagatzem;
        Notes = notes;
    }
}

/// <summary>
/// Línia d'article d'una regularització.
/// </summary>
public class RegularitzacioArticle
{
    public int KeyDoc { get; set; }

    public int Linia { get; set; }

    public Guid Id { get; set; }

    public string CodiArticle { get; set; } = string.Empty;

    public string Descripcio { get; set; } = string.Empty;

    public string CodiFamilia { get; set; } = string.Empty;

    public string CodiUnitatArticle { get; set; } = string.Empty;

    public string CodiSerieLot { get; set; } = string.Empty;

    public decimal Quantitat1 { get; set; }

    public decimal Quantitat2 { get; set; }

    public decimal PercentCostMig { get; set; }

    public string Observacio { get; set; } = string.Empty;

    public string CodiTipusSerial { get; set; } = string.Empty;

    /// <summary>
    /// Overwrites every editable field with the given values, empty ones included. KeyDoc, Linia
    /// and Id are not part of this.
    /// </summary>
    internal void Modificar(string codiArticle, string descripcio, string codiFamilia, string codiUnitatArticle,
        string codiSerieLot, decimal quantitat1, decimal quantitat2, decimal percentCostMig, string observacio,
        string codiTipusSerial)
    {
        CodiArticle = codiArticle;
        Descripcio = descripcio;
        CodiFamilia = codiFamilia;
        CodiUnitatArticle = codiUnitatArticle;
        CodiSerieLot = codiSerieLot;
        Quantitat1 = quantitat1;
        Quantitat2 = quantitat2;
        PercentCostMig = percentCostMig;
        Observacio = observacio;
        CodiTipusSerial = codiTipusSerial;
    }
}
