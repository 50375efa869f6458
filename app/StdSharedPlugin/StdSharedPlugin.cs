namespace MyApp.Regularitzacions.StdSharedPlugin.App.Translations
{
    /// <summary>
    /// Tipus de les traduccions del mòdul; sense fitxers de recursos, cada clau és el seu text.
    /// </summary>
    public class RegularitzacionsTranslation
    {
    }
}

namespace MyApp.Regularitzacions.StdSharedPlugin.Data.Requests
{
    /// <summary>Claus primàries d'una regularització.</summary>
    public record RegularitzacioPkeysReq
    {
        public int KeyDoc { get; init; }
    }

    /// <summary>Claus primàries d'una línia de regularització.</summary>
    public record RegularitzacioArticlePkeysReq
    {
        public int KeyDoc { get; init; }

        public int Linia { get; init; }
    }
}
