using Microsoft.AspNetCore.Components;
using MyApp.Articles.StdGridPlugin.ViewControllers;
using MyApp.Application.Features;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.ConsultaFeatures.Projections;
using MyApp.Application.Features.FamiliaFeatures.Projections;
using MyApp.Application.Features.InventariFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.BlazorComponents.Reports;
using MyApp.Common.Enums;
using MyApp.CommonPlugin.Components;
using MyApp.CommonPlugin.Utilities;
using MyApp.Domain.Entities;
using Microsoft.AspNetCore.Components.Web;
using DevExpress.Blazor;
using MyApp.Articles.StdSharedPlugin.Components;

namespace MyApp.Articles.StdGridPlugin.Components;

public partial class LlistatInventariAgrupatArticles : LlistatInventariAgrupatArticlesBase
{
}
