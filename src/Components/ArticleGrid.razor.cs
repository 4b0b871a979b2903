
/*
 * Renders the article list as a grid wrapped in a loading panel, followed by a delete-confirmation
 * popup. Both are driven by the Controller inherited from ArticleGridBase. Every value shown is
 * read from that controller on each render: the loading flag, data source, key fields, captions
 * and button visibility. Every button and popup action calls back into it, so the component passes
 * along only GridPageIndex from its own base. Controller is cast to five grid controller
 * interfaces, and a missing one throws InvalidCastException when the part that casts to it
 * renders. The rendered grid instance is handed back to the controller through GridRef.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using MyApp.BlazorServer.Abstractions.ViewControllers;


namespace MyApp.Articles.StdGridPlugin.Components
{
    /// <summary>
    /// Adds only the render logic; Controller and GridPageIndex come from ArticleGridBase.
    /// </summary>
    public class ArticleGrid : ArticleGridBase
    {
    #region Protected Methods

        /// <summary>
        /// The integer passed to each builder call is a fixed sequence number that the renderer's
        /// diff uses to match frames between renders, so a newly added element needs its own unused
        /// literal, never a value computed at runtime.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
            // With no controller nothing at all is emitted, not even the popup, so the area stays
            // blank until a controller is assigned and the component re-renders.
            if (Controller != null) {
                __builder.OpenComponent<DevExpress.Blazor.DxLoadingPanel>(0);
                // IsLoadingGrid only toggles the overlay; the grid stays inside ChildContent, so
                // it keeps its state while loading is shown.
                __builder.AddComponentParameter(1, "Visible", ((IBaseGridController)Controller).IsLoadingGrid);
                __builder.AddComponentParameter(2, "Text", ((IBaseGridController)Controller).BuscarTrad("Carregant..."));
                __builder.AddComponentParameter(3, "CssClass", "w-100 h-75");
                __builder.AddAttribute(4, "ChildContent", (RenderFragment)((__builder2) => {
                    __builder2.OpenComponent<MyApp.BlazorComponents.AdsGrid>(5);
                    __builder2.AddComponentParameter(6, "Data", ((IBaseGridController)Controller).DataSource);
                    __builder2.AddComponentParameter(7, "KeyFieldNames", ((IBaseGridController)Controller).KeyFieldNames);
                    // The page index comes from the base component rather than from the
                    // controller.
                    __builder2.AddComponentParameter(8, "PageIndex", GridPageIndex);
                    // Columns appear in the order they are opened here, from left to right: the
                    // command column first, then eight data columns.
                    __builder2.AddAttribute(9, "Columns", (RenderFragment)((__builder3) => {
                        __builder3.OpenComponent<DevExpress.Blazor.DxGridCommandColumn>(10);
                        __builder3.AddComponentParameter(11, "Width", "120px");
                        // The header template runs on every render, so CanAltaRecord is asked each
                        // time; when it returns false the header cell is left empty.
                        __builder3.AddAttribute(12, "HeaderTemplate", (RenderFragment<DevExpress.Blazor.GridCommandColumnHeaderTemplateContext>)((context) => (__builder4) => {
                            if (((IAltaGridController)Controller).CanAltaRecord()) {
                                __builder4.OpenComponent<DevExpress.Blazor.DxButton>(13);
                                __builder4.AddComponentParameter(14, "name", "tt-new-model");
                                // The callback is created with this component as receiver, so the
                                // event is dispatched through it and AltaModelAsync is awaited
                                // before the handler completes.
                                __builder4.AddComponentParameter(15, "Click", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => { await ((IAltaGridController)Controller).AltaModelAsync(); }));
                                __builder4.AddComponentParameter(16, "title", ((IBaseGridController)Controller).BuscarTrad("Nou"));
                                __builder4.AddComponentParameter(17, "RenderStyle", DevExpress.Blazor.ButtonRenderStyle.Primary);
                                __builder4.AddComponentParameter(18, "IconCssClass", "fa-solid fa-plus ads-icon");
                                __builder4.CloseComponent();
                            }
                        }));
                        // This template is rendered once per row, and context.DataItem is that
                        // row's item. The edit, clone and delete checks are independent, so a row
                        // can show anywhere from zero to three buttons.
                        __builder3.AddAttribute(19, "CellDisplayTemplate", (RenderFragment<DevExpress.Blazor.GridCommandColumnCellDisplayTemplateContext>)((context) => (__builder4) => {
                            if (((IModificarGridController)Controller).CanModificarRecord()) {
                                __builder4.OpenComponent<DevExpress.Blazor.DxButton>(20);
                                __builder4.AddComponentParameter(21, "name", "tt-edit-model");
                                // The lambda captures this row's context, so the edit targets the
                                // item of the row whose button was clicked, not the last row
                                // rendered.
                                __builder4.AddComponentParameter(22, "Click", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => { await ((IModificarGridController)Controller).ModificarModelAsync(context.DataItem); }));
                                __builder4.AddComponentParameter(23, "title", ((IBaseGridController)Controller).BuscarTrad("Editar"));
                                __builder4.AddComponentParameter(24, "RenderStyle", DevExpress.Blazor.ButtonRenderStyle.Primary);
                                __builder4.AddComponentParameter(25, "IconCssClass", "fa-solid fa-pen ads-icon");
                                __builder4.CloseComponent();
                            }
                            if (((IClonarGridController)Controller).CanClonarRecord()) {
                                __builder4.OpenComponent<DevExpress.Blazor.DxButton>(26);
                                __builder4.AddComponentParameter(27, "name", "tt-clone-model");
                                __builder4.AddComponentParameter(28, "Click", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => { await ((IClonarGridController)Controller).ClonarModelAsync(context.DataItem); }));
                                __builder4.AddComponentParameter(29, "title", ((IBaseGridController)Controller).BuscarTrad("Clonar"));
                                __builder4.AddComponentParameter(30, "RenderStyle", DevExpress.Blazor.ButtonRenderStyle.Primary);
                                __builder4.AddComponentParameter(31, "IconCssClass", "fa-solid fa-clone ads-icon");
                                __builder4.CloseComponent();
                            }
                            if (((IEliminarGridController)Controller).CanEliminarRecord()) {
                                __builder4.OpenComponent<DevExpress.Blazor.DxButton>(32);
                                __builder4.AddComponentParameter(33, "name", "tt-delete-model");
                                // The button only hands the row item to EliminarModelAsync;
                                // confirming the deletion goes through the popup rendered after
                                // the grid.
                                __builder4.AddComponentParameter(34, "Click", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => { await ((IEliminarGridController)Controller).EliminarModelAsync(context.DataItem); }));
                                __builder4.AddComponentParameter(35, "title", ((IBaseGridController)Controller).BuscarTrad("Eliminar"));
                                __builder4.AddComponentParameter(36, "RenderStyle", DevExpress.Blazor.ButtonRenderStyle.Primary);
                                __builder4.AddComponentParameter(37, "IconCssClass", "fa-solid fa-trash ads-icon");
                                __builder4.CloseComponent();
                            }
                        }));
                        __builder3.CloseComponent();
                        // These whitespace text nodes sit between column components and add
                        // nothing to the column set.
                        __builder3.AddMarkupContent(38, "\r\n                ");
                        __builder3.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(39);
                        __builder3.AddComponentParameter(40, "Caption", ((IBaseGridController)Controller).BuscarTrad("Codi"));
                        // FieldName strings are matched against members of the DataSource items,
                        // so renaming a model property means changing the matching string here.
                        __builder3.AddComponentParameter(41, "FieldName", "CodiArticle");
                        __builder3.AddComponentParameter(42, "Width", "150px");
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(43, "\r\n                ");
                        __builder3.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(44);
                        __builder3.AddComponentParameter(45, "Caption", ((IBaseGridController)Controller).BuscarTrad("Nom"));
                        __builder3.AddComponentParameter(46, "FieldName", "NomArticle");
                        __builder3.AddComponentParameter(47, "Width", "100%");
                        // With Contains, text typed in the filter row matches names that hold it
                        // anywhere, for example "ab" matches "xaby", not only names starting with
                        // it.
                        __builder3.AddComponentParameter(48, "FilterRowOperatorType", DevExpress.Blazor.GridFilterRowOperatorType.Contains);
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(49, "\r\n                ");
                        __builder3.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(50);
                        __builder3.AddComponentParameter(51, "Caption", ((IBaseGridController)Controller).BuscarTrad("Unitat"));
                        __builder3.AddComponentParameter(52, "FieldName", "CodiUnitatArticle");
                        __builder3.AddComponentParameter(53, "Width", "50%");
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(54, "\r\n                ");
                        __builder3.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(55);
                        __builder3.AddComponentParameter(56, "Caption", ((IBaseGridController)Controller).BuscarTrad("Família"));
                        __builder3.AddComponentParameter(57, "FieldName", "CodiFamilia");
                        __builder3.AddComponentParameter(58, "Width", "50%");
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(59, "\r\n                ");
                        __builder3.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(60);
                        __builder3.AddComponentParameter(61, "Caption", ((IBaseGridController)Controller).BuscarTrad("Tipus Iva"));
                        __builder3.AddComponentParameter(62, "FieldName", "CodiTipusIva");
                        __builder3.AddComponentParameter(63, "Width", "50%");
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(64, "\r\n                ");
                        __builder3.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(65);
                        __builder3.AddComponentParameter(66, "Caption", ((IBaseGridController)Controller).BuscarTrad("Proveïdor"));
                        __builder3.AddComponentParameter(67, "FieldName", "CodiProveidor");
                        __builder3.AddComponentParameter(68, "Width", "50%");
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(69, "\r\n                ");
                        __builder3.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(70);
                        __builder3.AddComponentParameter(71, "Caption", ((IBaseGridController)Controller).BuscarTrad("Últim preu cost"));
                        __builder3.AddComponentParameter(72, "FieldName", "UltimPreuCost");
                        __builder3.AddComponentParameter(73, "Width", "50%");
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(74, "\r\n                ");
                        __builder3.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(75);
                        __builder3.AddComponentParameter(76, "Caption", ((IBaseGridController)Controller).BuscarTrad("Existència"));
                        __builder3.AddComponentParameter(77, "FieldName", "Existencia");
                        __builder3.AddComponentParameter(78, "Width", "50%");
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(79, "\r\n                ");
                        __builder3.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(80);
                        __builder3.AddComponentParameter(81, "Caption", ((IBaseGridController)Controller).BuscarTrad("Última compra"));
                        __builder3.AddComponentParameter(82, "FieldName", "UltimaCompra");
                        __builder3.AddComponentParameter(83, "Width", "50%");
                        // The last-purchase value is shown as two-digit day, two-digit month and
                        // four-digit year, separated by slashes.
                        __builder3.AddComponentParameter(84, "DisplayFormat", "dd/MM/yyyy");
                        __builder3.CloseComponent();
                    }));
                    // The capture runs once the grid component exists, so GridRef is not set by
                    // this component before the grid has rendered. The cast requires AdsGrid to
                    // implement IGrid, or assignment throws.
                    __builder2.AddComponentReferenceCapture(85, (__value) => { ((IBaseGridController)Controller).GridRef = (DevExpress.Blazor.IGrid)__value; });
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();
                // The popup is a sibling of the loading panel rather than its child, so it is
                // rendered outside the panel's overlay.
                __builder.OpenComponent<MyApp.BlazorComponents.DialogsWindows.AdsDeleteMessagePopup>(86);
                // Visibility is read from MostrarEliminarModelPopupVisible on every render, so
                // showing or hiding the popup depends on the controller changing that flag and a
                // re-render following.
                __builder.AddComponentParameter(87, "Visible", ((IEliminarGridController)Controller).MostrarEliminarModelPopupVisible);
                __builder.AddComponentParameter(88, "HeaderText", ((IBaseGridController)Controller).BuscarTrad("Eliminar"));
                __builder.AddComponentParameter(89, "BodyText", ((IBaseGridController)Controller).BuscarTrad("Vol eliminar aquest registre?"));
                __builder.AddComponentParameter(90, "PrimaryText", ((IBaseGridController)Controller).BuscarTrad("Si"));
                __builder.AddComponentParameter(91, "SecondaryText", ((IBaseGridController)Controller).BuscarTrad("No"));
                // The controller's accept and reject methods are passed as method groups and
                // receive the popup's bool argument. With this component as receiver, the events
                // are dispatched through it.
                __builder.AddComponentParameter(92, "OnClickPrimary", EventCallback.Factory.Create<bool>(this, ((IEliminarGridController)Controller).OnAcceptEliminarModelAsync));
                __builder.AddComponentParameter(93, "OnClickSecondary", EventCallback.Factory.Create<bool>(this, ((IEliminarGridController)Controller).OnRejectEliminarModelAsync));
                __builder.CloseComponent();
            }
        }
    }
    #endregion Protected Methods
}
