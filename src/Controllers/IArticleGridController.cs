using System.Runtime.CompilerServices;
using MyApp.Articles.StdGridPlugin.Data.Models;
using DevExpress.Blazor;
using DevExpress.XtraReports.UI;
using MyApp.Articles.StdGridPlugin.Data.Requests;
using MediatR;
using MyApp.Articles.StdSharedPlugin.App.Translations;
using MyApp.Articles.StdGridPlugin.Data.Responses;
using Microsoft.Extensions.Localization;
using MyApp.BlazorServer.Abstractions.ViewControllers;
using MyApp.Domain.Entities;
using AutoMapper;
using MyApp.Articles.StdSharedPlugin.Data.Requests;
using MyApp.Articles.StdGridPlugin.Facades;
using MyApp.Common.Wrapper;

namespace MyApp.Articles.StdGridPlugin.Controllers;

/// <summary>
/// Grid screen contract that combines the base grid with the create, edit, delete and clone
/// capabilities.
/// </summary>
public interface IArticleGridController : IBaseGridController, IAltaGridController,IModificarGridController, IEliminarGridController, IClonarGridController {

    /// <summary>
    /// Holds the primary keys of the selected article, which the edit, delete and clone actions
    /// work on.
    /// </summary>
    ArticlePkeysReq ArticlePkeysReq { get; set; }




    /// <summary>
    /// Raised so subscribers can save the page state before the user navigates away from the grid.
    /// </summary>
    event Action? OnGuardarEstatPagina;
}
