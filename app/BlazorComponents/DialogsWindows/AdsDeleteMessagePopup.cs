/*
 * Reuses AdsMessagePopup unchanged except for the root classes, which add ads-delete.
 */
namespace MyApp.BlazorComponents.DialogsWindows;

/// <summary>Diàleg de confirmació d'eliminació.</summary>
public class AdsDeleteMessagePopup : AdsMessagePopup
{
    protected override string ClasseArrel => "ads-modal ads-delete";
}
