/*
 * Article grid controller contract that joins the base, Alta, Modificar, Eliminar and Clonar grid
 * interfaces, and adds the selected article's keys and an OnGuardarEstatPagina event.
 */
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Articles.StdSharedPlugin.Data.Requests;

namespace MyApp.Articles.StdGridPlugin.Controllers;

public interface IArticleGridController : IBaseGridController, IAltaGridController,IModificarGridController, IEliminarGridController, IClonarGridController {

    ArticlePkeysReq ArticlePkeysReq { get; set; }




    event Action? OnGuardarEstatPagina;
}
