/*
 * Renders an inventory listing screen with four parts: a collapsible filter form, a selectable
 * result grid, a confirmation popup that asks for a print type, and a popup that hosts the report
 * viewer. Every value shown or edited lives on Controller. The filter controls write straight into
 * Controller.Filter through two-way bindings, and the grid reads Controller.DataSource and writes
 * its selection back into Controller.SelArticles. The Buscar button calls
 * Controller.InitGridAsync, and Imprimir calls Controller.MostrarReportValidationPopupAsync; the
 * popup's Si and No buttons then call OnAcceptMostrarReportAsync or OnRejectMostrarReportAsync.
 * Each popup's visibility is read from a Controller flag at render time, and the viewer gets its
 * report through this component's GetReportAsync.
 */
using Microsoft.AspNetCore.Components;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.FamiliaFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MyApp.Common.Enums;

namespace MyApp.Articles.StdGridPlugin.Components;
public partial class LlistatInventariDetallatSerieLot : LlistatInventariDetallatSerieLotBase
{
    /// <summary>
    /// Builds the whole UI as one render tree. The integer literals are sequence numbers that the
    /// renderer uses to match frames between renders, so each position needs its own unique,
    /// unchanging number. When adding an element, give it fresh numbers instead of renumbering the
    /// existing ones, or the diff may rebuild or mismatch components.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Nothing at all is rendered while Controller is null, not even the popups. The rest of
        // the method dereferences Controller freely, and this check is what makes that valid.
        if (Controller is not null)
        {
            // Creem lo spinner de gif d'espera.. que no apareixerà cuan IsLoadingGrid = False
            __builder.OpenComponent<DevExpress.Blazor.DxLoadingPanel>(0);
            // Read on every render, so the overlay shows or hides whenever
            // Controller.IsLoadingGrid has changed by the next render.
            __builder.AddComponentParameter(1, "Visible", (object?)(Controller!.IsLoadingGrid));
            // Every caption and text on the screen is passed through Controller.BuscarTrad rather
            // than written literally. New labels should follow the same pattern.
            __builder.AddComponentParameter(2, "Text", (object?)(Controller.BuscarTrad("Carregant...")));
            __builder.AddComponentParameter(3, "CssClass", "w-100 h-75 mt-2");
            // The form and the grid are the loading panel's child content, so the panel sits over
            // both while it is visible.
            __builder.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Microsoft.AspNetCore.Components.Forms.EditForm>(5);
                // The EditForm model is the same Controller.Filter object that every filter
                // binding below writes into. Replacing Controller.Filter with a new instance
                // switches the form to that instance on the next render.
                __builder2.AddComponentParameter(6, "Model", Controller.Filter);
                // The form's EditContext parameter is available to the content but is not read
                // anywhere inside it.
                __builder2.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)(FormContext => (__builder3) => {
                    __builder3.OpenComponent<DevExpress.Blazor.DxFormLayout>(8);
                    __builder3.AddComponentParameter(9, "CaptionPosition", DevExpress.Blazor.CaptionPosition.Vertical);
                    __builder3.AddComponentParameter(10, "CssClass", "w-100");
                    __builder3.AddAttribute(11, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<DevExpress.Blazor.DxFormLayoutGroup>(12);
                        // Spans all 12 columns of the medium-width grid layout, so the filter
                        // group fills a full row.
                        __builder4.AddComponentParameter(13, "ColSpanMd", 12);
                        __builder4.AddComponentParameter(14, "Caption", (object?)(Controller.BuscarTrad("Filtre")));
                        // The expand button makes the group collapsible. Collapsing it hides only
                        // the filter items, because the result grid item is added after this group
                        // closes.
                        __builder4.AddComponentParameter(15, "ExpandButtonDisplayMode", DevExpress.Blazor.GroupExpandButtonDisplayMode.Start);
                        __builder4.AddComponentParameter(16, "AnimationType", DevExpress.Blazor.LayoutAnimationType.Slide);
                        __builder4.AddAttribute(17, "Items", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            // Warehouse selector. Like the four range combos that follow, it spans
                            // 2 of the 12 columns.
                            __builder5.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(18);
                            __builder5.AddComponentParameter(19, "Caption", (object?)(Controller.BuscarTrad("Magatzem")));
                            __builder5.AddComponentParameter(20, "ColSpanMd", 2);
                            // The five combo items carry the required-caption class; the checkbox,
                            // radio group, date and button items do not. This only sets a CSS
                            // class on the caption, and no validation rule is attached here.
                            __builder5.AddComponentParameter(21, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(22, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The arguments alternate between a sequence number and a value:
                                // element id, data source, drop-down visibility callback, the "{0}
                                // {1}" format string, current value, value-changed callback and
                                // value expression, then the column template. Opening or closing
                                // the list forwards the bool to
                                // Controller.OnDropDownMagatzemVisibleChangedAsync. Picking an
                                // item assigns it to Controller.Filter.Magatzem, which can be
                                // null. The lambda identifies that property as the bound field for
                                // the EditForm.
                                global::__Blazor.MyApp.Articles.StdGridPlugin.Components.LlistatInventariDetallatSerieLot.TypeInference.CreateAdsComboBox_0(__builder6, 23, 24, "magatzem_combobox", 25, Controller.MagatzemsDataSource, 26, EventCallback.Factory.Create<bool>(this, async (System.Boolean value) => await Controller!.OnDropDownMagatzemVisibleChangedAsync(value)), 27, "{0} {1}", 28, Controller.Filter.Magatzem, 29, EventCallback.Factory.Create<MagatzemMinimalRes?>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.Filter.Magatzem = __value, Controller.Filter.Magatzem)), 30, (() => Controller.Filter.Magatzem), 31, (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 => {
                                    // The list shows two columns: the code, narrow at 15px, and
                                    // the name at 50px.
                                    __builder8.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(32);
                                    __builder8.AddComponentParameter(33, "FieldName", "CodiMagatzem");
                                    __builder8.AddComponentParameter(34, "Caption", (object?)(Controller.BuscarTrad("Codi")));
                                    __builder8.AddComponentParameter(35, "Width", "15px");
                                    __builder8.CloseComponent();
                                    // Literal whitespace between the two column components. It has
                                    // no visible effect but still takes its own sequence number.
                                    __builder8.AddMarkupContent(36, "\r\n                                ");
                                    __builder8.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(37);
                                    __builder8.AddComponentParameter(38, "FieldName", "NomMagatzem");
                                    __builder8.AddComponentParameter(39, "Caption", (object?)(Controller.BuscarTrad("Descripció")));
                                    __builder8.AddComponentParameter(40, "Width", "50px");
                                    __builder8.CloseComponent();
                                } ));
                            } 
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(41, "\r\n\r\n                        ");
                            // Start of the family range ("De família" is the lower bound, bound to
                            // Filter.FamiliaIni).
                            __builder5.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(42);
                            __builder5.AddComponentParameter(43, "Caption", (object?)(Controller.BuscarTrad("De família")));
                            __builder5.AddComponentParameter(44, "ColSpanMd", 2);
                            __builder5.AddComponentParameter(45, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(46, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // Both family combos share FamiliesDataSource and the same
                                // OnDropDownFamiliaVisibleChangedAsync handler, so opening either
                                // one reaches the same controller method. Unlike the warehouse and
                                // article combos, this one also wires
                                // OnSelectedFamiliaIniEventHandlerAsync on top of the two-way
                                // binding. A selection therefore both assigns Filter.FamiliaIni
                                // and passes the same value to that handler.
                                global::__Blazor.MyApp.Articles.StdGridPlugin.Components.LlistatInventariDetallatSerieLot.TypeInference.CreateAdsComboBox_1(__builder6, 47, 48, "familiaini_combobox", 49, Controller.FamiliesDataSource, 50, EventCallback.Factory.Create<bool>(this, async (System.Boolean value) => await Controller!.OnDropDownFamiliaVisibleChangedAsync(value)), 51, EventCallback.Factory.Create<FamiliaMinimalRes?>(this, (FamiliaMinimalRes? value) => Controller.OnSelectedFamiliaIniEventHandlerAsync(value)), 52, "{0} {1}", 53, Controller.Filter.FamiliaIni, 54, EventCallback.Factory.Create<FamiliaMinimalRes?>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.Filter.FamiliaIni = __value, Controller.Filter.FamiliaIni)), 55, (() => Controller.Filter.FamiliaIni), 56, (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 => {
                                    // The family list columns mirror the warehouse list, using
                                    // CodiFamilia and NomFamilia as field names.
                                    __builder8.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(57);
                                    __builder8.AddComponentParameter(58, "FieldName", "CodiFamilia");
                                    __builder8.AddComponentParameter(59, "Caption", (object?)(Controller.BuscarTrad("Codi")));
                                    __builder8.AddComponentParameter(60, "Width", "15px");
                                    __builder8.CloseComponent();
                                    __builder8.AddMarkupContent(61, "\r\n                                ");
                                    __builder8.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(62);
                                    __builder8.AddComponentParameter(63, "FieldName", "NomFamilia");
                                    __builder8.AddComponentParameter(64, "Caption", (object?)(Controller.BuscarTrad("Descripció")));
                                    __builder8.AddComponentParameter(65, "Width", "50px");
                                    __builder8.CloseComponent();
                                } ));
                            } 
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(66, "\r\n\r\n                        ");
                            // Upper bound of the family range, bound to Filter.FamiliaFi.
                            __builder5.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(67);
                            __builder5.AddComponentParameter(68, "Caption", (object?)(Controller.BuscarTrad("A família")));
                            __builder5.AddComponentParameter(69, "ColSpanMd", 2);
                            __builder5.AddComponentParameter(70, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(71, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // Same setup as the lower-bound family combo, except that a
                                // selection goes to OnSelectedFamiliaFiEventHandlerAsync and is
                                // stored in Filter.FamiliaFi.
                                global::__Blazor.MyApp.Articles.StdGridPlugin.Components.LlistatInventariDetallatSerieLot.TypeInference.CreateAdsComboBox_2(__builder6, 72, 73, "familiafi_combobox", 74, Controller.FamiliesDataSource, 75, EventCallback.Factory.Create<bool>(this, async (System.Boolean value) => await Controller!.OnDropDownFamiliaVisibleChangedAsync(value)), 76, EventCallback.Factory.Create<FamiliaMinimalRes?>(this, (FamiliaMinimalRes? value) => Controller.OnSelectedFamiliaFiEventHandlerAsync(value)), 77, "{0} {1}", 78, Controller.Filter.FamiliaFi, 79, EventCallback.Factory.Create<FamiliaMinimalRes?>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.Filter.FamiliaFi = __value, Controller.Filter.FamiliaFi)), 80, (() => Controller.Filter.FamiliaFi), 81, (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 => {
                                    __builder8.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(82);
                                    __builder8.AddComponentParameter(83, "FieldName", "CodiFamilia");
                                    __builder8.AddComponentParameter(84, "Caption", (object?)(Controller.BuscarTrad("Codi")));
                                    __builder8.AddComponentParameter(85, "Width", "15px");
                                    __builder8.CloseComponent();
                                    __builder8.AddMarkupContent(86, "\r\n                                ");
                                    __builder8.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(87);
                                    __builder8.AddComponentParameter(88, "FieldName", "NomFamilia");
                                    __builder8.AddComponentParameter(89, "Caption", (object?)(Controller.BuscarTrad("Descripció")));
                                    __builder8.AddComponentParameter(90, "Width", "50px");
                                    __builder8.CloseComponent();
                                } ));
                            } 
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(91, "\r\n\r\n\r\n                        ");
                            // Start of the article range ("D'article" is the lower bound, bound to
                            // Filter.ArticleIni).
                            __builder5.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(92);
                            __builder5.AddComponentParameter(93, "Caption", (object?)(Controller.BuscarTrad("D'article")));
                            __builder5.AddComponentParameter(94, "ColSpanMd", 2);
                            __builder5.AddComponentParameter(95, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(96, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The article combos have no selection handler, only the two-way
                                // binding, so choosing an article just sets Filter.ArticleIni.
                                // Both article combos read ArticlesDataSource and share
                                // OnDropDownArticleVisibleChangedAsync.
                                global::__Blazor.MyApp.Articles.StdGridPlugin.Components.LlistatInventariDetallatSerieLot.TypeInference.CreateAdsComboBox_3(__builder6, 97, 98, "articleini_combobox", 99, Controller.ArticlesDataSource, 100, EventCallback.Factory.Create<bool>(this, async (System.Boolean value) => await Controller!.OnDropDownArticleVisibleChangedAsync(value)), 101, "{0} {1}", 102, Controller.Filter.ArticleIni, 103, EventCallback.Factory.Create<ArticleMinimalRes?>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.Filter.ArticleIni = __value, Controller.Filter.ArticleIni)), 104, (() => Controller.Filter.ArticleIni), 105, (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 => {
                                    // The field names CodiArticle and NomArticle must match the
                                    // property names of the items in ArticlesDataSource, or the
                                    // columns stay empty.
                                    __builder8.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(106);
                                    __builder8.AddComponentParameter(107, "FieldName", "CodiArticle");
                                    __builder8.AddComponentParameter(108, "Caption", (object?)(Controller.BuscarTrad("Codi")));
                                    __builder8.AddComponentParameter(109, "Width", "15px");
                                    __builder8.CloseComponent();
                                    __builder8.AddMarkupContent(110, "\r\n                                ");
                                    __builder8.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(111);
                                    __builder8.AddComponentParameter(112, "FieldName", "NomArticle");
                                    __builder8.AddComponentParameter(113, "Caption", (object?)(Controller.BuscarTrad("Descripció")));
                                    __builder8.AddComponentParameter(114, "Width", "50px");
                                    __builder8.CloseComponent();
                                } ));
                            } 
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(115, "\r\n\r\n                        ");
                            // Upper bound of the article range, bound to Filter.ArticleFi.
                            __builder5.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(116);
                            __builder5.AddComponentParameter(117, "Caption", (object?)(Controller.BuscarTrad("A article")));
                            __builder5.AddComponentParameter(118, "ColSpanMd", 2);
                            __builder5.AddComponentParameter(119, "CaptionCssClass", "required-caption");
                            __builder5.AddAttribute(120, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // Identical to the lower-bound article combo apart from its id and
                                // the bound property, Filter.ArticleFi.
                                global::__Blazor.MyApp.Articles.StdGridPlugin.Components.LlistatInventariDetallatSerieLot.TypeInference.CreateAdsComboBox_4(__builder6, 121, 122, "articlefi_combobox", 123, Controller.ArticlesDataSource, 124, EventCallback.Factory.Create<bool>(this, async (System.Boolean value) => await Controller!.OnDropDownArticleVisibleChangedAsync(value)), 125, "{0} {1}", 126, Controller.Filter.ArticleFi, 127, EventCallback.Factory.Create<ArticleMinimalRes?>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.Filter.ArticleFi = __value, Controller.Filter.ArticleFi)), 128, (() => Controller.Filter.ArticleFi), 129, (Microsoft.AspNetCore.Components.RenderFragment)(__builder8 => {
                                    __builder8.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(130);
                                    __builder8.AddComponentParameter(131, "FieldName", "CodiArticle");
                                    __builder8.AddComponentParameter(132, "Caption", (object?)(Controller.BuscarTrad("Codi")));
                                    __builder8.AddComponentParameter(133, "Width", "15px");
                                    __builder8.CloseComponent();
                                    __builder8.AddMarkupContent(134, "\r\n                                ");
                                    __builder8.OpenComponent<DevExpress.Blazor.DxListEditorColumn>(135);
                                    __builder8.AddComponentParameter(136, "FieldName", "NomArticle");
                                    __builder8.AddComponentParameter(137, "Caption", (object?)(Controller.BuscarTrad("Descripció")));
                                    __builder8.AddComponentParameter(138, "Width", "50px");
                                    __builder8.CloseComponent();
                                } ));
                            } 
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(139, "\r\n\r\n                        ");
                            // An empty 2-column item with no caption or content. The five combos
                            // take 5 × 2 = 10 columns, and this spacer brings the row to 12, so
                            // the next items start on a fresh row.
                            __builder5.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(140);
                            __builder5.AddComponentParameter(141, "ColSpanMd", 2);
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(142, "\r\n\r\n                        ");
                            // The remaining four items each span 1 column, so the checkbox, radio
                            // group, date and buttons take 4 of the 12 columns on the second row.
                            __builder5.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(143);
                            __builder5.AddComponentParameter(144, "Caption", (object?)(Controller.BuscarTrad("Veure existencia 0")));
                            __builder5.AddComponentParameter(145, "ColSpanMd", 1);
                            __builder5.AddAttribute(146, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // Bound two-way to Filter.VeureExistenciaZero. Ticking it only
                                // changes the filter; the grid is not reloaded until Buscar is
                                // pressed.
                                global::__Blazor.MyApp.Articles.StdGridPlugin.Components.LlistatInventariDetallatSerieLot.TypeInference.CreateAdsCheckBox_5(__builder6, 147, 148, "veureexistenciazero_checkbox", 149, Controller.Filter.VeureExistenciaZero, 150, EventCallback.Factory.Create<bool>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.Filter.VeureExistenciaZero = __value, Controller.Filter.VeureExistenciaZero)), 151, (() => Controller.Filter.VeureExistenciaZero));
                            } 
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(152, "\r\n\r\n                        ");
                            __builder5.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(153);
                            __builder5.AddComponentParameter(154, "Caption", (object?)(Controller.BuscarTrad("Tipus inventari")));
                            __builder5.AddComponentParameter(155, "ColSpanMd", 1);
                            __builder5.AddAttribute(156, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // Each item in TipusInventarisDataSource is shown through its
                                // DisplayText field. The selected TipusInventariTypeWrapper item
                                // is written into Filter.TipusInventari.
                                global::__Blazor.MyApp.Articles.StdGridPlugin.Components.LlistatInventariDetallatSerieLot.TypeInference.CreateDxRadioGroup_6(__builder6, 157, 158, "tipusinventari_radio", 159, Controller.TipusInventarisDataSource, 160, "DisplayText", 161, Controller.Filter.TipusInventari, 162, EventCallback.Factory.Create<TipusInventariTypeWrapper>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.Filter.TipusInventari = __value, Controller.Filter.TipusInventari)), 163, (() => Controller.Filter.TipusInventari));
                            } 
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(164, "\r\n\r\n                        ");
                            __builder5.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(165);
                            __builder5.AddComponentParameter(166, "Caption", (object?)(Controller.BuscarTrad("A data")));
                            __builder5.AddComponentParameter(167, "ColSpanMd", 1);
                            __builder5.AddAttribute(168, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                // The enabled state comes from Controller.GetIsDataFiEnabled() and
                                // is re-evaluated on each render, so it follows whatever the
                                // controller returns at that moment. The value is a non-nullable
                                // DateTime bound to Filter.DataFi, so the field cannot be left
                                // empty.
                                global::__Blazor.MyApp.Articles.StdGridPlugin.Components.LlistatInventariDetallatSerieLot.TypeInference.CreateAdsDateEdit_7(__builder6, 169, 170, "datafi_dateedit", 171, Controller.GetIsDataFiEnabled(), 172, Controller.Filter.DataFi, 173, EventCallback.Factory.Create<System.DateTime>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.Filter.DataFi = __value, Controller.Filter.DataFi)), 174, (() => Controller.Filter.DataFi));
                            } 
                            ));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(175, "\r\n\r\n                        ");
                            __builder5.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(176);
                            // This item sets an empty caption, unlike the spacer above, which sets
                            // none.
                            __builder5.AddComponentParameter(177, "Caption", "");
                            __builder5.AddComponentParameter(178, "ColSpanMd", 1);
                            __builder5.AddAttribute(179, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder6) => {
                                __builder6.OpenComponent<DevExpress.Blazor.DxButton>(180);
                                __builder6.AddComponentParameter(181, "Text", (object?)(Controller.BuscarTrad("Buscar")));
                                // Among the controls on this screen, only this button calls
                                // Controller.InitGridAsync. Filter edits by themselves do not
                                // trigger that call here.
                                __builder6.AddComponentParameter(182, "Click", (object?)(EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Controller.InitGridAsync)));
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(183, "\r\n                            ");
                                __builder6.OpenComponent<DevExpress.Blazor.DxButton>(184);
                                __builder6.AddComponentParameter(185, "Text", (object?)(Controller.BuscarTrad("Imprimir")));
                                // Whether printing is allowed is decided by the controller and
                                // re-read on each render. Clicking asks
                                // MostrarReportValidationPopupAsync to open the confirmation popup
                                // instead of going straight to the report.
                                __builder6.AddComponentParameter(186, "Enabled", (object?)(Controller!.GetIsImprimirModelButtonEnabled()));
                                __builder6.AddComponentParameter(187, "Click", (object?)(EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Controller.MostrarReportValidationPopupAsync)));
                                __builder6.CloseComponent();
                            } 
                            ));
                            __builder5.CloseComponent();
                        } 
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(188, "\r\n\r\n                ");
                        // The grid sits in its own full-width item outside the collapsible filter
                        // group, so it stays visible when the filters are collapsed.
                        __builder4.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(189);
                        __builder4.AddComponentParameter(190, "ColSpanMd", 12);
                        __builder4.AddComponentParameter(191, "Caption", "");
                        __builder4.AddAttribute(192, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder5) => {
                            __builder5.OpenComponent<MyApp.BlazorComponents.AdsGrid>(193);
                            // Data is whatever Controller.DataSource holds at render time.
                            // KeyFieldNames tells the grid which fields identify a row, and
                            // selection depends on it.
                            __builder5.AddComponentParameter(194, "Data", (object?)(Controller.DataSource));
                            __builder5.AddComponentParameter(195, "KeyFieldNames", (object?)(Controller.KeyFieldNames));
                            // AllPages makes the header checkbox select every row in the data, not
                            // only the rows on the page currently shown.
                            __builder5.AddComponentParameter(196, "SelectAllCheckboxMode", DevExpress.Blazor.GridSelectAllCheckboxMode.AllPages);
                            __builder5.AddComponentParameter(197, "SelectedDataItems", (object?)(Controller.SelArticles));
                            // Selected rows flow back into Controller.SelArticles as a read-only
                            // list of objects. Code reading it has to cast each item to the row
                            // type.
                            __builder5.AddComponentParameter(198, "SelectedDataItemsChanged", (object?)(EventCallback.Factory.Create<IReadOnlyList<object>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.SelArticles = __value, Controller.SelArticles))));
                            __builder5.AddAttribute(199, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                // The checkbox column that drives the selection bound above.
                                __builder6.OpenComponent<DevExpress.Blazor.DxGridSelectionColumn>(200);
                                __builder6.AddComponentParameter(201, "Width", "80px");
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(202, "\r\n                            ");
                                __builder6.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(203);
                                __builder6.AddComponentParameter(204, "Caption", (object?)(Controller.BuscarTrad("Magatzem")));
                                __builder6.AddComponentParameter(205, "FieldName", "CodiMagatzem");
                                __builder6.AddComponentParameter(206, "Width", "25%");
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(207, "\r\n                            ");
                                __builder6.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(208);
                                __builder6.AddComponentParameter(209, "Caption", (object?)(Controller.BuscarTrad("Familia")));
                                __builder6.AddComponentParameter(210, "FieldName", "CodiFamilia");
                                __builder6.AddComponentParameter(211, "Width", "25%");
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(212, "\r\n                            ");
                                __builder6.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(213);
                                __builder6.AddComponentParameter(214, "Caption", (object?)(Controller.BuscarTrad("Article")));
                                __builder6.AddComponentParameter(215, "FieldName", "CodiArticle");
                                __builder6.AddComponentParameter(216, "Width", "25%");
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(217, "\r\n                            ");
                                __builder6.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(218);
                                __builder6.AddComponentParameter(219, "Caption", (object?)(Controller.BuscarTrad("Nom")));
                                __builder6.AddComponentParameter(220, "FieldName", "NomArticle");
                                __builder6.AddComponentParameter(221, "Width", "100%");
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(222, "\r\n                            ");
                                __builder6.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(223);
                                // Shows the serial or lot number of each row, which makes this
                                // listing per serial/lot rather than per article.
                                __builder6.AddComponentParameter(224, "Caption", (object?)(Controller.BuscarTrad("Nº Sèrie/Lot")));
                                __builder6.AddComponentParameter(225, "FieldName", "CodiNumSerieLot");
                                __builder6.AddComponentParameter(226, "Width", "100%");
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(227, "\r\n                            ");
                                __builder6.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(228);
                                __builder6.AddComponentParameter(229, "Caption", (object?)(Controller.BuscarTrad("Existencia")));
                                __builder6.AddComponentParameter(230, "FieldName", "Existencia");
                                __builder6.AddComponentParameter(231, "Width", "25%");
                                // N2 shows two decimals. For example, an Existencia of 12.5
                                // displays as 12.50, with separators that follow the current
                                // culture.
                                __builder6.AddComponentParameter(232, "DisplayFormat", "N2");
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(233, "\r\n                            ");
                                __builder6.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(234);
                                __builder6.AddComponentParameter(235, "Caption", (object?)(Controller.BuscarTrad("P. cost mig")));
                                __builder6.AddComponentParameter(236, "FieldName", "PreuCostMig");
                                __builder6.AddComponentParameter(237, "Width", "25%");
                                // N4 shows four decimals. For example, 3.14159 displays as 3.1416.
                                __builder6.AddComponentParameter(238, "DisplayFormat", "N4");
                                __builder6.CloseComponent();
                                __builder6.AddMarkupContent(239, "\r\n                            ");
                                __builder6.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(240);
                                __builder6.AddComponentParameter(241, "Caption", (object?)(Controller.BuscarTrad("P. cost")));
                                __builder6.AddComponentParameter(242, "FieldName", "PreuCost");
                                __builder6.AddComponentParameter(243, "Width", "25%");
                                __builder6.AddComponentParameter(244, "DisplayFormat", "N4");
                                __builder6.CloseComponent();
                            } ));
                            // A sum of PreuCost is computed for each group of rows and shown in
                            // the group footer under the PreuCost column. For example, a group
                            // with costs 2.5 and 4 shows 6.5. It only appears when the rows are
                            // grouped, and no grouping is set in this markup.
                            __builder5.AddAttribute(245, "GroupSummary", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                __builder6.OpenComponent<DevExpress.Blazor.DxGridSummaryItem>(246);
                                __builder6.AddComponentParameter(247, "SummaryType", DevExpress.Blazor.GridSummaryItemType.Sum);
                                __builder6.AddComponentParameter(248, "FieldName", "PreuCost");
                                __builder6.AddComponentParameter(249, "FooterColumnName", "PreuCost");
                                __builder6.CloseComponent();
                            } 
                            ));
                            // Runs when the grid component instance is created, storing it in
                            // Controller.GridRef. Before the grid first renders, including the
                            // whole time Controller was null, GridRef has not been set by this
                            // code.
                            __builder5.AddComponentReferenceCapture(250, __value => {
                                Controller.GridRef = (DevExpress.Blazor.IGrid)__value;
                            }
                            );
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
            }
            ));
            __builder.CloseComponent();

            // Missatge validació abans de imprimir,
            __builder.OpenComponent<MyApp.BlazorComponents.DialogsWindows.AdsMessagePopup>(251);
            // Shown while Controller.IsMostrarReportValidationPopupVisible is true. It sits
            // outside the loading panel, so it is not covered by the loading overlay.
            __builder.AddComponentParameter(252, "Visible", (object?)(Controller!.IsMostrarReportValidationPopupVisible));
            __builder.AddComponentParameter(253, "Width", "250px");
            __builder.AddComponentParameter(254, "HeaderText", (object?)(Controller.BuscarTrad("Info.")));
            __builder.AddComponentParameter(255, "PrimaryText", (object?)(Controller.BuscarTrad("Si")));
            __builder.AddComponentParameter(256, "SecondaryText", (object?)(Controller.BuscarTrad("No")));
            // Si and No each go to their own controller method. Each method receives the bool that
            // the popup passes along with the click.
            __builder.AddComponentParameter(257, "OnClickPrimary", (object?)(EventCallback.Factory.Create<bool>(this, Controller.OnAcceptMostrarReportAsync)));
            __builder.AddComponentParameter(258, "OnClickSecondary", (object?)(EventCallback.Factory.Create<bool>(this, Controller.OnRejectMostrarReportAsync)));
            __builder.AddAttribute(259, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<DevExpress.Blazor.DxFormLayout>(260);
                __builder2.AddComponentParameter(261, "CaptionPosition", DevExpress.Blazor.CaptionPosition.Vertical);
                __builder2.AddComponentParameter(262, "CssClass", "w-100");
                __builder2.AddAttribute(263, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<MyApp.BlazorComponents.AdsFormLayoutItem>(264);
                    __builder3.AddComponentParameter(265, "Caption", (object?)(Controller.BuscarTrad("Selecciona tipus d'impresió")));
                    __builder3.AddComponentParameter(266, "ColSpanMd", 12);
                    __builder3.AddAttribute(267, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder4) => {
                        // Lists Controller.OpcionsImpresio and binds the chosen TipusImpresioEnum
                        // to Controller.OpcioImpresioSel. That same property feeds the report
                        // viewer below, so the choice made here before pressing Si is the one the
                        // viewer receives.
                        global::__Blazor.MyApp.Articles.StdGridPlugin.Components.LlistatInventariDetallatSerieLot.TypeInference.CreateDxRadioGroup_8(__builder4, 268, 269, Controller.OpcionsImpresio, 270, Controller.OpcioImpresioSel, 271, EventCallback.Factory.Create<TipusImpresioEnum>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Controller.OpcioImpresioSel = __value, Controller.OpcioImpresioSel)), 272, (() => Controller.OpcioImpresioSel));
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();

            // Popup del report
            __builder.OpenComponent<MyApp.BlazorComponents.DialogsWindows.AdsReportPopup>(273);
            // The report popup is shown while Controller.IsReportPopupVisible is true.
            __builder.AddComponentParameter(274, "Visible", (object?)(Controller.IsReportPopupVisible));
            // Passed as a plain Func<Task> rather than an EventCallback. Invoking it does not by
            // itself ask this component to re-render, so any UI change after closing has to be
            // rendered some other way.
            __builder.AddComponentParameter(275, "OnClosed", (object?)(new Func<Task>(Controller.OnTancarReportAsync)));
            __builder.AddAttribute(276, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<MyApp.BlazorComponents.Reports.DocumentReportViewer>(277);
                // The viewer obtains its XtraReport by calling this component's GetReportAsync,
                // not a Controller method.
                __builder2.AddComponentParameter(278, "OnGetReportAsync", (object?)(new Func<Task<DevExpress.XtraReports.UI.XtraReport>>(GetReportAsync)));
                // Forwards the print type chosen in the confirmation popup to the viewer.
                __builder2.AddComponentParameter(279, "OpcioImpresio", (object?)(Controller.OpcioImpresioSel));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
