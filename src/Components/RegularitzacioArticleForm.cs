/*
 * Renders the edit popup for one article line of a regularitzacio: one tab of inputs bound two-way
 * to Controller.EditModel, a toolbar, a validation flyout and two confirmation popups. The
 * component keeps no state of its own. Each render reads every value, flag and caption from
 * Controller, and every input and button writes back through Controller or its EditModel. Apart
 * from a width style, nothing is emitted until Controller, EditModel and RootModel are all
 * non-null. Saving goes through the EditForm: Guardar submits it, FluentValidation checks
 * EditModel, and the result reaches HandleValidSubmitAsync or HandleInvalidSubmitAsync.
 */
#nullable disable
namespace MyApp.Regularitzacions.StdFormPlugin.Components
{
    using System;
    using System.Linq.Expressions;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Web;
    using DevExpress.Blazor;
    using Blazored.FluentValidation;
    using MyApp.BlazorComponents;
    using MyApp.BlazorComponents.DialogsWindows;
    using MyApp.BlazorComponents.Navigation;
    using MyApp.Common;
    using MyApp.Application.Features.ExistenciaSerieLotFeatures.Projections;
    using MyApp.Application.Features.ArticleFeatures.Projections;
    using MyApp.Regularitzacions.StdFormPlugin.Data.Models;

    /// <summary>
    /// Holds markup only. Behaviour, data sources and visibility flags all come from the Controller
    /// member, which is not declared here and so comes from RegularitzacioArticleFormBase or its
    /// ancestors.
    /// </summary>
    public class RegularitzacioArticleForm : RegularitzacioArticleFormBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Overrides ComponentBase rendering and builds the whole tree on every render. Each
        /// integer argument is a fixed sequence number that the renderer uses to match frames
        /// between renders. A new frame needs its own unique, increasing number, and existing
        /// numbers must stay stable. Reusing or reordering them makes the renderer rebuild or
        /// mismatch components instead of updating them.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Emitted before the null guard, so the rule is present even when the form itself is
            // not rendered. As a global style with !important, it caps the width of every popup
            // matching these DevExpress modal classes on the page at 800px, not only this one.
            __builder.AddMarkupContent(0, "<style>\r\n    .dxbl-modal > .dxbl-modal-root > .dxbl-popup {\r\n        max-width: 800px !important;\r\n    }\r\n</style>");
            // All three references are dereferenced throughout the tree. RootModel is needed for
            // DecimalPreu further down. If any of them is null, the popup and both confirmation
            // dialogs are skipped entirely rather than rendered half-bound.
            if (Controller is not null && Controller.EditModel is not null && Controller.RootModel is not null)
            {
                // The outer popup wraps the loading panel and the form. Its Visible, OnClosing and
                // OnSaving are all delegated to Controller, so opening and closing is decided
                // there and not by this component.
                __builder.OpenComponent<AdsFormPopup>(1);
                // GetPopupVisible is a method call, so it is evaluated again on every render. The
                // popup shows or hides as soon as the controller's answer changes and this
                // component re-renders.
                __builder.AddComponentParameter(2, "Visible", Controller.GetPopupVisible());
                __builder.AddComponentParameter(3, "HeaderText", Controller.BuscarTrad("Línia d'artícles"));
                // Every callback is created with this as receiver. Because this is a
                // ComponentBase, the component re-renders after each handler completes, which
                // refreshes all the Controller-driven values.
                __builder.AddComponentParameter(4, "OnClosing", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.PopupClosingEventArgs>(this, Controller.PopupClosingAsync));
                // This binds the bool overload of HandleValidSubmitAsync. The EditForm's
                // OnValidSubmit binds the EditContext overload, so the popup's own save path and
                // the form submit path reach different overloads of the same name.
                __builder.AddComponentParameter(5, "OnSaving", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Controller.HandleValidSubmitAsync));
                __builder.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                    __builder2.OpenElement(7, "div");
                    __builder2.AddAttribute(8, "class", "m-1");
                    // Covers the form while Controller.IsLoadingForm is true. The whole EditForm
                    // is its child content, so all inputs sit under the panel.
                    __builder2.OpenComponent<DevExpress.Blazor.DxLoadingPanel>(9);
                    __builder2.AddComponentParameter(10, "Visible", Controller.IsLoadingForm);
                    __builder2.AddComponentParameter(11, "Text", Controller.BuscarTrad("Carregant"));
                    __builder2.AddComponentParameter(12, "CssClass", "w-100 h-75");
                    // With IsContentVisible set to false, the form content is hidden rather than
                    // dimmed while IsLoadingForm is true. The user cannot see or edit half-loaded
                    // values.
                    __builder2.AddComponentParameter(13, "IsContentVisible", false);
                    __builder2.AddAttribute(14, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        // The EditForm supplies the cascading EditContext used by the validator,
                        // the field expressions and the ValidationSummary. It also renders the
                        // HTML form element that the Guardar toolbar item submits, so all of these
                        // must stay inside it.
                        __builder3.OpenComponent<Microsoft.AspNetCore.Components.Forms.EditForm>(15);
                        __builder3.AddComponentParameter(16, "name", "regularitzacioarticle_form");
                        // EditForm builds its EditContext from this object. If Controller replaces
                        // the EditModel instance, a new EditContext is created and earlier
                        // validation messages and modified-field state are dropped.
                        __builder3.AddComponentParameter(17, "Model", (object)(Controller.EditModel));
                        // After a submit, validation runs first. Then exactly one of these two
                        // handlers is called: the valid one when there are no messages, the
                        // invalid one otherwise.
                        __builder3.AddComponentParameter(18, "OnValidSubmit", (Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Forms.EditContext>)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.EditContext>(this, Controller.HandleValidSubmitAsync));
                        __builder3.AddComponentParameter(19, "OnInvalidSubmit", (Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Forms.EditContext>)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Forms.EditContext>(this, Controller.HandleInvalidSubmitAsync));
                        __builder3.AddAttribute(20, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((EditFormContext) => (__builder4) => {
                            __builder4.OpenComponent<DevExpress.Blazor.DxFormLayout>(21);
                            __builder4.AddComponentParameter(22, "CaptionPosition", DevExpress.Blazor.CaptionPosition.Vertical);
                            __builder4.AddComponentParameter(23, "CssClass", "w-100");
                            __builder4.AddAttribute(24, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                // Hooks FluentValidation into the cascading EditContext. Field and
                                // submit validation of EditModel run through it, and the messages
                                // it adds are what the ValidationSummary further down lists.
                                __builder5.OpenComponent<Blazored.FluentValidation.FluentValidationValidator>(25);
                                // Assembly scanning is turned off, so the validator for the model
                                // type is resolved through dependency injection. It must be
                                // registered there, or no FluentValidation rules run.
                                __builder5.AddComponentParameter(26, "DisableAssemblyScanning", true);
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(27, "\r\n\r\n                        ");
                                __builder5.OpenComponent<DevExpress.Blazor.DxFormLayoutTabPages>(28);
                                // Two-way binding to Controller.ActiveTabIndex. Clicking a tab
                                // writes the new index into the controller, and the controller can
                                // change the shown tab by setting the property before a render.
                                __builder5.AddComponentParameter(29, "ActiveTabIndex", Controller.ActiveTabIndex);
                                __builder5.AddComponentParameter(30, "ActiveTabIndexChanged", (Microsoft.AspNetCore.Components.EventCallback<int>)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.ActiveTabIndex = __value, Controller.ActiveTabIndex)));
                                __builder5.AddAttribute(31, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                    // The only tab page, holding every field. Its DxFormLayoutItem
                                    // children lay out on a 12-column grid. The spans are Article
                                    // 4, Tipus unitats 2, Descripció 4 and N. Serie/Lot 2 in the
                                    // first row (4+2+4+2=12). The second row is six 2-column items
                                    // (12), and Observ. takes a full row of 12.
                                    __builder6.OpenComponent<DevExpress.Blazor.DxFormLayoutTabPage>(32);
                                    __builder6.AddComponentParameter(33, "Caption", Controller.BuscarTrad("Article"));
                                    __builder6.AddAttribute(34, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder7) => {
                                        __builder7.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(35);
                                        __builder7.AddComponentParameter(36, "Caption", Controller.BuscarTrad("Article"));
                                        __builder7.AddComponentParameter(37, "ColSpanMd", 4);
                                        // required-caption only adds a CSS class to the caption.
                                        // Whether the field is actually required is decided by the
                                        // FluentValidation rules, not by this class.
                                        __builder7.AddComponentParameter(38, "CaptionCssClass", "required-caption");
                                        __builder7.AddAttribute(39, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder8) => {
                                            // Article combo box over
                                            // Controller.ArticlesDataSource, bound two-way to
                                            // EditModel.Article. Besides the binding, value
                                            // changes also go to
                                            // OnSelectedArticleEventHandlerAsync, and opening or
                                            // closing the dropdown calls
                                            // OnDropDownArticleVisibleChangedAsync with the new
                                            // visibility. The format string has two placeholders,
                                            // one for each of the two columns defined below. A
                                            // field expression ties validation messages to
                                            // Article.
                                            __Blazor.MyApp.Regularitzacions.StdFormPlugin.Components.RegularitzacioArticleForm.TypeInference.CreateAdsComboBox_0(__builder8, 40, 41, "codiarticle_combobox", 42, Controller.ArticlesDataSource, 43, EventCallback.Factory.Create<bool>(this, async value => await Controller.OnDropDownArticleVisibleChangedAsync(value)), 44, EventCallback.Factory.Create<ArticleRegularitzacioMinimalRes>(this, async value => await Controller.OnSelectedArticleEventHandlerAsync(value)), 45, "{0} {1}", 46, Controller.GetIsFormReadOnly(), 47, Controller.EditModel.Article, 48, EventCallback.Factory.Create<ArticleRegularitzacioMinimalRes>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.EditModel.Article = __value, Controller.EditModel.Article)), 49, () => Controller.EditModel.Article, 50, new Microsoft.AspNetCore.Components.RenderFragment(__builder9 => {
                                                // Each column's FieldName must match a property name
                                                // on the data source items, here CodiArticle and
                                                // NomArticle. A misspelt name gives an empty column
                                                // rather than a build error.
                                                __builder9.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(51);
                                                __builder9.AddComponentParameter(52, "FieldName", "CodiArticle");
                                                __builder9.AddComponentParameter(53, "Caption", Controller.BuscarTrad("Codi"));
                                                __builder9.AddComponentParameter(54, "Width", "15px");
                                                __builder9.CloseComponent();
                                                __builder9.AddMarkupContent(55, "\r\n                                            ");
                                                __builder9.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(56);
                                                __builder9.AddComponentParameter(57, "FieldName", "NomArticle");
                                                __builder9.AddComponentParameter(58, "Caption", Controller.BuscarTrad("Descripció"));
                                                __builder9.AddComponentParameter(59, "Width", "50px");
                                                __builder9.CloseComponent();
                                            }));
                                        } 
                                    ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(60, "\r\n                                ");
                                        // Tipus unitats shows EditModel.CodiUnitatArticle. Its
                                        // two-way binding and TextExpression are in place, but
                                        // with Enabled false the user never types into it.
                                        __builder7.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(61);
                                        __builder7.AddComponentParameter(62, "Caption", Controller.BuscarTrad("Tipus unitats"));
                                        __builder7.AddComponentParameter(63, "ColSpanMd", 2);
                                        __builder7.AddAttribute(64, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder8) => {
                                            __builder8.OpenComponent<MyApp.BlazorComponents.AdsTextBox>(65);
                                            __builder8.AddComponentParameter(66, "name", "coditipusunitat_textbox");
                                            // Always disabled, independent of GetIsFormReadOnly.
                                            // ReadOnly is still passed for consistency with the
                                            // other inputs.
                                            __builder8.AddComponentParameter(67, "Enabled", false);
                                            __builder8.AddComponentParameter(68, "ReadOnly", Controller.GetIsFormReadOnly());
                                            __builder8.AddComponentParameter(69, "Text", Controller.EditModel.CodiUnitatArticle);
                                            __builder8.AddComponentParameter(70, "TextChanged", (Microsoft.AspNetCore.Components.EventCallback<string>)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.EditModel.CodiUnitatArticle = __value, Controller.EditModel.CodiUnitatArticle)));
                                            __builder8.AddComponentParameter(71, "TextExpression", (System.Linq.Expressions.Expression<System.Func<string>>)(() => Controller.EditModel.CodiUnitatArticle));
                                            __builder8.CloseComponent();
                                        } 
                                    ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(72, "\r\n                                ");
                                        // Free-text description, bound two-way to
                                        // EditModel.Descripcio. It is editable unless
                                        // GetIsFormReadOnly returns true.
                                        __builder7.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(73);
                                        __builder7.AddComponentParameter(74, "Caption", Controller.BuscarTrad("Descripció"));
                                        __builder7.AddComponentParameter(75, "ColSpanMd", 4);
                                        __builder7.AddAttribute(76, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder8) => {
                                            __builder8.OpenComponent<MyApp.BlazorComponents.AdsTextBox>(77);
                                            __builder8.AddComponentParameter(78, "name", "descripcio_textedit");
                                            __builder8.AddComponentParameter(79, "ReadOnly", Controller.GetIsFormReadOnly());
                                            __builder8.AddComponentParameter(80, "Text", Controller.EditModel.Descripcio);
                                            __builder8.AddComponentParameter(81, "TextChanged", (Microsoft.AspNetCore.Components.EventCallback<string>)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.EditModel.Descripcio = __value, Controller.EditModel.Descripcio)));
                                            __builder8.AddComponentParameter(82, "TextExpression", (System.Linq.Expressions.Expression<System.Func<string>>)(() => Controller.EditModel.Descripcio));
                                            __builder8.CloseComponent();
                                        } 
                                    ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(83, "\r\n                                ");
                                        // Series/lot picker. Its enabled state comes from
                                        // Controller.GetSerieLotEnabled, separately from the
                                        // read-only flag, so it can be disabled while the rest of
                                        // the form stays editable.
                                        __builder7.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(84);
                                        __builder7.AddComponentParameter(85, "Caption", Controller.BuscarTrad("N. Serie/Lot"));
                                        __builder7.AddComponentParameter(86, "ColSpanMd", 2);
                                        __builder7.AddAttribute(87, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder8) => {
                                            // Combo over Controller.SerieLotsDataSource, bound
                                            // two-way to EditModel.SerieLot. It has no separate
                                            // selection handler, only the dropdown-visibility
                                            // callback OnDropDownSerieLotVisibleChangedAsync. The
                                            // single-placeholder format matches the single
                                            // CodiSerieLot column below.
                                            __Blazor.MyApp.Regularitzacions.StdFormPlugin.Components.RegularitzacioArticleForm.TypeInference.CreateAdsComboBox_1(__builder8, 88, 89, "serielot_combobox", 90, Controller.SerieLotsDataSource, 91, EventCallback.Factory.Create<bool>(this, async value => await Controller.OnDropDownSerieLotVisibleChangedAsync(value)), 92, Controller.GetSerieLotEnabled(), 93, "{0}", 94, Controller.GetIsFormReadOnly(), 95, Controller.EditModel.SerieLot, 96, EventCallback.Factory.Create<SerieLotMinimalRes>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.EditModel.SerieLot = __value, Controller.EditModel.SerieLot)), 97, () => Controller.EditModel.SerieLot, 98, new Microsoft.AspNetCore.Components.RenderFragment(__builder9 => {
                                                __builder9.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(99);
                                                __builder9.AddComponentParameter(100, "FieldName", "CodiSerieLot");
                                                __builder9.AddComponentParameter(101, "Caption", Controller.BuscarTrad("Descripció"));
                                                __builder9.AddComponentParameter(102, "Width", "65px");
                                                __builder9.CloseComponent();
                                            }));
                                        } 
                                    ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(103, "\r\n                                ");
                                        __builder7.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(104);
                                        __builder7.AddComponentParameter(105, "Caption", Controller.BuscarTrad("Caixes"));
                                        __builder7.AddComponentParameter(106, "ColSpanMd", 2);
                                        __builder7.AddAttribute(107, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder8) => {
                                            // Decimal spin edit bound two-way to
                                            // EditModel.Quantitat1. It honours GetIsFormReadOnly
                                            // and has a field expression for validation messages.
                                            __Blazor.MyApp.Regularitzacions.StdFormPlugin.Components.RegularitzacioArticleForm.TypeInference.CreateAdsSpinEdit_2<decimal>(__builder8, 108, 109, "quantitat1_spinedit", 110, Controller.GetIsFormReadOnly(), 111, Controller.EditModel.Quantitat1, 112, EventCallback.Factory.Create<decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.EditModel.Quantitat1 = __value, Controller.EditModel.Quantitat1)), 113, () => Controller.EditModel.Quantitat1);
                                        } 
                                    ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(114, "\r\n                                ");
                                        // Unitats is marked with required-caption, unlike Caixes.
                                        // The rule itself lives in the FluentValidation validator.
                                        __builder7.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(115);
                                        __builder7.AddComponentParameter(116, "Caption", Controller.BuscarTrad("Unitats"));
                                        __builder7.AddComponentParameter(117, "ColSpanMd", 2);
                                        __builder7.AddComponentParameter(118, "CaptionCssClass", "required-caption");
                                        __builder7.AddAttribute(119, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder8) => {
                                            // Same shape as the Caixes editor, but writes to
                                            // EditModel.Quantitat2.
                                            __Blazor.MyApp.Regularitzacions.StdFormPlugin.Components.RegularitzacioArticleForm.TypeInference.CreateAdsSpinEdit_3<decimal>(__builder8, 120, 121, "quantitat2_spinedit", 122, Controller.GetIsFormReadOnly(), 123, Controller.EditModel.Quantitat2, 124, EventCallback.Factory.Create<decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.EditModel.Quantitat2 = __value, Controller.EditModel.Quantitat2)), 125, () => Controller.EditModel.Quantitat2);
                                        } 
                                    ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(126, "\r\n                                \r\n                                ");
                                        // Preu mig is bound two-way to EditModel.PreuCostMig.
                                        __builder7.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(127);
                                        __builder7.AddComponentParameter(128, "Caption", Controller.BuscarTrad("Preu mig"));
                                        __builder7.AddComponentParameter(129, "ColSpanMd", 2);
                                        __builder7.AddAttribute(130, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder8) => {
                                            // Unlike the editable spin edits, this one receives
                                            // RootModel.DecimalPreu and three fixed booleans
                                            // (false, true, false) instead of GetIsFormReadOnly.
                                            // Its state does not follow the form's read-only flag.
                                            __Blazor.MyApp.Regularitzacions.StdFormPlugin.Components.RegularitzacioArticleForm.TypeInference.CreateAdsSpinEdit_4<decimal>(__builder8, 131, 132, "preucostmig_spinedit", 133, Controller.RootModel.DecimalPreu, 134, false, 135, true, 136, false, 137, Controller.EditModel.PreuCostMig, 138, EventCallback.Factory.Create<decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.EditModel.PreuCostMig = __value, Controller.EditModel.PreuCostMig)), 139, () => Controller.EditModel.PreuCostMig);
                                        } 
                                    ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(140, "\r\n                                \r\n                                ");
                                        // Caption-less, content-less item spanning two columns. It
                                        // pushes Existencia actual and Nova existencia into the
                                        // last four columns of the second row: Caixes, Unitats,
                                        // Preu mig, this item and the two existence fields give
                                        // 2+2+2+2+2+2=12.
                                        __builder7.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(141);
                                        __builder7.AddComponentParameter(142, "ColSpanMd", 2);
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(143, "\r\n\r\n                                ");
                                        // Existencia actual is bound two-way to
                                        // EditModel.ExistenciaActual.
                                        __builder7.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(144);
                                        __builder7.AddComponentParameter(145, "Caption", Controller.BuscarTrad("Existencia actual"));
                                        __builder7.AddComponentParameter(146, "ColSpanMd", 2);
                                        __builder7.AddAttribute(147, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder8) => {
                                            // Uses the same RootModel.DecimalPreu argument and
                                            // fixed false, true, false flags as Preu mig. It is
                                            // independent of GetIsFormReadOnly as well.
                                            __Blazor.MyApp.Regularitzacions.StdFormPlugin.Components.RegularitzacioArticleForm.TypeInference.CreateAdsSpinEdit_5<decimal>(__builder8, 148, 149, "existenciaactual_spinedit", 150, Controller.RootModel.DecimalPreu, 151, false, 152, true, 153, false, 154, Controller.EditModel.ExistenciaActual, 155, EventCallback.Factory.Create<decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.EditModel.ExistenciaActual = __value, Controller.EditModel.ExistenciaActual)), 156, () => Controller.EditModel.ExistenciaActual);
                                        } 
                                    ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(157, "\r\n\r\n                                ");
                                        // Nova existencia is passed GetIsFormReadOnly like the
                                        // quantity fields. It is bound two-way to
                                        // EditModel.NovaExistencia.
                                        __builder7.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(158);
                                        __builder7.AddComponentParameter(159, "Caption", Controller.BuscarTrad("Nova existencia"));
                                        __builder7.AddComponentParameter(160, "ColSpanMd", 2);
                                        __builder7.AddAttribute(161, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder8) => {
                                            __Blazor.MyApp.Regularitzacions.StdFormPlugin.Components.RegularitzacioArticleForm.TypeInference.CreateAdsSpinEdit_6<decimal>(__builder8, 162, 163, "novaexistencia_spinedit", 164, Controller.GetIsFormReadOnly(), 165, Controller.EditModel.NovaExistencia, 166, EventCallback.Factory.Create<decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.EditModel.NovaExistencia = __value, Controller.EditModel.NovaExistencia)), 167, () => Controller.EditModel.NovaExistencia);
                                        } 
                                    ));
                                        __builder7.CloseComponent();
                                        __builder7.AddMarkupContent(168, "\r\n\r\n                                ");
                                        // ColSpanMd 12 fills a whole row, so Observ. always starts
                                        // on its own line below the numeric fields.
                                        __builder7.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(169);
                                        __builder7.AddComponentParameter(170, "Caption", Controller.BuscarTrad("Observ."));
                                        __builder7.AddComponentParameter(171, "ColSpanMd", 12);
                                        __builder7.AddAttribute(172, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder8) => {
                                            // Four-row memo that can only be resized vertically,
                                            // bound two-way to EditModel.Observacio. It is
                                            // read-only when GetIsFormReadOnly is true.
                                            __builder8.OpenComponent<MyApp.BlazorComponents.AdsMemo>(173);
                                            __builder8.AddComponentParameter(174, "name", "observacio_memo");
                                            __builder8.AddComponentParameter(175, "ResizeMode", DevExpress.Blazor.MemoResizeMode.Vertical);
                                            __builder8.AddComponentParameter(176, "Rows", 4);
                                            __builder8.AddComponentParameter(177, "ReadOnly", Controller.GetIsFormReadOnly());
                                            __builder8.AddComponentParameter(178, "Text", Controller.EditModel.Observacio);
                                            __builder8.AddComponentParameter(179, "TextChanged", (Microsoft.AspNetCore.Components.EventCallback<string>)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.EditModel.Observacio = __value, Controller.EditModel.Observacio)));
                                            __builder8.AddComponentParameter(180, "TextExpression", (System.Linq.Expressions.Expression<System.Func<string>>)(() => Controller.EditModel.Observacio));
                                            __builder8.CloseComponent();
                                        } 
                                    ));
                                        __builder7.CloseComponent();
                                    } 
                                    ));
                                    __builder6.CloseComponent();
                                } 
                                ));
                                __builder5.CloseComponent();
                            } 
                            ));
                            __builder4.CloseComponent();
                            // The toolbar sits inside the EditForm but after the form layout.
                            // Guardar's SubmitFormOnClick submits the enclosing form, and moving
                            // the toolbar outside the EditForm would stop Guardar from triggering
                            // validation and save.
                            __builder4.AddMarkupContent(181, "\r\n\r\n                    ");
                            __builder4.OpenComponent<MyApp.BlazorComponents.Navigation.AdsPopupToolbar>(182);
                            __builder4.AddAttribute(183, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                // Left-aligned toggle whose click goes straight to
                                // Controller.CanviarEstatGroups. This component keeps no state for
                                // it.
                                __builder5.OpenComponent<DevExpress.Blazor.DxToolbarItem>(184);
                                __builder5.AddComponentParameter(185, "BeginGroup", true);
                                __builder5.AddComponentParameter(186, "Name", "Activar/Desactivar Groups");
                                __builder5.AddComponentParameter(187, "IconCssClass", "tb-icon fa-solid fa-eye");
                                __builder5.AddComponentParameter(188, "Tooltip", Controller.BuscarTrad("Activar/Desactivar grups"));
                                __builder5.AddComponentParameter(189, "AdaptiveText", Controller.BuscarTrad("A/D grups"));
                                __builder5.AddComponentParameter(190, "Alignment", DevExpress.Blazor.ToolbarItemAlignment.Left);
                                __builder5.AddComponentParameter(191, "Click", (Microsoft.AspNetCore.Components.EventCallback<DevExpress.Blazor.ToolbarItemClickEventArgs>)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, Controller.CanviarEstatGroups));
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(192, "\r\n\r\n                        ");
                                // Errors button with a fixed element Id. It is shown only while
                                // Controller.IsValidationFlyoutButtonVisible is true, and its
                                // click calls CanviarEstatValidationFlyout.
                                __builder5.OpenComponent<DevExpress.Blazor.DxToolbarItem>(193);
                                __builder5.AddComponentParameter(194, "Id", "ValidationFlyoutTarget");
                                __builder5.AddComponentParameter(195, "BeginGroup", true);
                                __builder5.AddComponentParameter(196, "Name", "Errors");
                                __builder5.AddComponentParameter(197, "IconCssClass", "tb-icon fa-solid fa-circle-exclamation");
                                __builder5.AddComponentParameter(198, "Tooltip", Controller.BuscarTrad("Errors"));
                                __builder5.AddComponentParameter(199, "AdaptiveText", Controller.BuscarTrad("Errors"));
                                __builder5.AddComponentParameter(200, "Alignment", DevExpress.Blazor.ToolbarItemAlignment.Right);
                                __builder5.AddComponentParameter(201, "Click", (Microsoft.AspNetCore.Components.EventCallback<DevExpress.Blazor.ToolbarItemClickEventArgs>)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, Controller.CanviarEstatValidationFlyout));
                                __builder5.AddComponentParameter(202, "RenderStyle", DevExpress.Blazor.ButtonRenderStyle.Danger);
                                __builder5.AddComponentParameter(203, "RenderStyleMode", DevExpress.Blazor.ToolbarItemRenderStyleMode.Text);
                                __builder5.AddComponentParameter(204, "Visible", Controller.IsValidationFlyoutButtonVisible);
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(205, "\r\n\r\n                        ");
                                // Guardar has no Click handler. Pressing it submits the EditForm,
                                // which validates and then calls HandleValidSubmitAsync or
                                // HandleInvalidSubmitAsync. GetCanSave is evaluated on each render
                                // and decides whether the button can be pressed.
                                __builder5.OpenComponent<DevExpress.Blazor.DxToolbarItem>(206);
                                __builder5.AddComponentParameter(207, "BeginGroup", true);
                                __builder5.AddComponentParameter(208, "Name", "Guardar");
                                __builder5.AddComponentParameter(209, "Text", Controller.BuscarTrad("Guardar"));
                                __builder5.AddComponentParameter(210, "RenderStyle", DevExpress.Blazor.ButtonRenderStyle.Success);
                                __builder5.AddComponentParameter(211, "AdaptiveText", Controller.BuscarTrad("Guardar"));
                                __builder5.AddComponentParameter(212, "Alignment", DevExpress.Blazor.ToolbarItemAlignment.Right);
                                __builder5.AddComponentParameter(213, "Enabled", Controller.GetCanSave());
                                __builder5.AddComponentParameter(214, "SubmitFormOnClick", true);
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(215, "\r\n\r\n                        ");
                                // Eliminar is enabled from
                                // Controller.IsEliminarModelButtonEnabled, and its click calls
                                // EliminarModelAsync. The confirmation dialog at the end of the
                                // tree is shown or hidden by a separate controller flag.
                                __builder5.OpenComponent<DevExpress.Blazor.DxToolbarItem>(216);
                                __builder5.AddComponentParameter(217, "BeginGroup", true);
                                __builder5.AddComponentParameter(218, "Name", "Eliminar");
                                __builder5.AddComponentParameter(219, "Text", Controller.BuscarTrad("Eliminar"));
                                __builder5.AddComponentParameter(220, "RenderStyle", DevExpress.Blazor.ButtonRenderStyle.Danger);
                                __builder5.AddComponentParameter(221, "AdaptiveText", Controller.BuscarTrad("Eliminar"));
                                __builder5.AddComponentParameter(222, "Alignment", DevExpress.Blazor.ToolbarItemAlignment.Right);
                                __builder5.AddComponentParameter(223, "Enabled", Controller.IsEliminarModelButtonEnabled);
                                __builder5.AddComponentParameter(224, "Click", (Microsoft.AspNetCore.Components.EventCallback<DevExpress.Blazor.ToolbarItemClickEventArgs>)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, Controller.EliminarModelAsync));
                                __builder5.CloseComponent();
                                __builder5.AddMarkupContent(225, "\r\n\r\n                        ");
                                // Tancar calls TancarFormAsync. The close confirmation dialog
                                // below follows GetTancarPopupVisible, not this button directly.
                                __builder5.OpenComponent<DevExpress.Blazor.DxToolbarItem>(226);
                                __builder5.AddComponentParameter(227, "BeginGroup", true);
                                __builder5.AddComponentParameter(228, "Name", "Tancar");
                                __builder5.AddComponentParameter(229, "Text", Controller.BuscarTrad("Tancar"));
                                __builder5.AddComponentParameter(230, "RenderStyle", DevExpress.Blazor.ButtonRenderStyle.Secondary);
                                __builder5.AddComponentParameter(231, "AdaptiveText", Controller.BuscarTrad("Tancar"));
                                __builder5.AddComponentParameter(232, "Alignment", DevExpress.Blazor.ToolbarItemAlignment.Right);
                                __builder5.AddComponentParameter(233, "Click", (Microsoft.AspNetCore.Components.EventCallback<DevExpress.Blazor.ToolbarItemClickEventArgs>)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, Controller.TancarFormAsync));
                                __builder5.CloseComponent();
                            } 
                            ));
                            __builder4.CloseComponent();
                            __builder4.AddMarkupContent(234, "\r\n\r\n                    ");
                            // The flyout opens while Controller.IsValidationFlyoutOpen is true.
                            // When it closes itself, it reports through TancarValidationFlyout so
                            // the controller can update that flag.
                            __builder4.OpenComponent<MyApp.BlazorComponents.DialogsWindows.ValidationFlyout>(235);
                            __builder4.AddComponentParameter(236, "IsOpen", Controller.IsValidationFlyoutOpen);
                            __builder4.AddComponentParameter(237, "FlyoutIsClosed", (Microsoft.AspNetCore.Components.EventCallback)Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, Controller.TancarValidationFlyout));
                            __builder4.AddAttribute(238, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                // ValidationSummary lists every message in the cascading
                                // EditContext. It only gets one because the flyout is rendered
                                // inside the EditForm, and placing it outside the form fails at
                                // render time.
                                __builder5.OpenComponent<Microsoft.AspNetCore.Components.Forms.ValidationSummary>(239);
                                __builder5.CloseComponent();
                            }
                            ));
                            __builder4.CloseComponent();
                        }
                        ));
                        __builder3.CloseComponent();
                    }
                    ));
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                }
                ));
                __builder.CloseComponent();
                // Rendered as a sibling of the main popup, still under the null guard. It is shown
                // while GetTancarPopupVisible returns true. Si and No report to
                // OnAcceptTancarAsync and OnRejectTancarAsync, so the controller decides whether
                // unsaved changes are discarded.
                __builder.OpenComponent<MyApp.BlazorComponents.DialogsWindows.AdsMessagePopup>(240);
                __builder.AddComponentParameter(241, "Visible", Controller.GetTancarPopupVisible());
                __builder.AddComponentParameter(242, "HeaderText", Controller.BuscarTrad("Tancar"));
                __builder.AddComponentParameter(243, "BodyText", Controller.BuscarTrad("Hi han canvis sense guardar, està segur que vol sortir?"));
                __builder.AddComponentParameter(244, "PrimaryText", Controller.BuscarTrad("Si"));
                __builder.AddComponentParameter(245, "SecondaryText", Controller.BuscarTrad("No"));
                __builder.AddComponentParameter(246, "OnClickPrimary", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Controller.OnAcceptTancarAsync));
                __builder.AddComponentParameter(247, "OnClickSecondary", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Controller.OnRejectTancarAsync));
                __builder.CloseComponent();
                // Delete confirmation, shown while Controller.MostrarEliminarModelPopupVisible is
                // true. Si calls OnAcceptEliminarModelAsync and No calls
                // OnRejectEliminarModelAsync. Both receive the bool argument the dialog passes to
                // its callbacks.
                __builder.OpenComponent<MyApp.BlazorComponents.DialogsWindows.AdsDeleteMessagePopup>(248);
                __builder.AddComponentParameter(249, "Visible", Controller.MostrarEliminarModelPopupVisible);
                __builder.AddComponentParameter(250, "HeaderText", Controller.BuscarTrad("Eliminar"));
                __builder.AddComponentParameter(251, "BodyText", Controller.BuscarTrad("Vol eliminar aquest registre?"));
                __builder.AddComponentParameter(252, "PrimaryText", Controller.BuscarTrad("Si"));
                __builder.AddComponentParameter(253, "SecondaryText", Controller.BuscarTrad("No"));
                __builder.AddComponentParameter(254, "OnClickPrimary", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Controller.OnAcceptEliminarModelAsync));
                __builder.AddComponentParameter(255, "OnClickSecondary", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Controller.OnRejectEliminarModelAsync));
                __builder.CloseComponent();
            }
        }
        #pragma warning restore 1998
    }
}
