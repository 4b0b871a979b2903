using Microsoft.AspNetCore.Components;
using MyApp.Application.Features;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.FamiliaFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.BlazorComponents.Reports;
using MyApp.Common.Enums;
using MyApp.Domain.Entities;
using Microsoft.AspNetCore.Components.Web;
using DevExpress.Blazor;

namespace MyApp.Articles.StdGridPlugin.Components;

public partial class LlistatInventariAgrupatArticles : LlistatInventariAgrupatArticlesBase
{
}
