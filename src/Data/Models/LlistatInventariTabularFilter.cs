/*
 * Carries the selection for an inventory listing: a warehouse, a family range and an article range
 * given as start and end items, whether zero-stock rows are shown, an inventory type and an end
 * date. Setting TipusInventari also writes CodiTipusInventari, so the wrapper and the plain code
 * stay in step. A null wrapper makes the code fall back to TipusInventariEnum.Actual.
 */
using MyApp.Application.Abstractions.Dtos;
using MyApp.Application.Features.ArticleFeatures.Projections;
using MyApp.Application.Features.FamiliaFeatures.Projections;
using MyApp.Application.Features.MagatzemFeatures.Projections;
using MyApp.Common.Enums;

namespace MyApp.Articles.StdGridPlugin.Data.Models;

#pragma warning disable CS8618 // Camp propietat no anul·lable sense valor en sortir del constructor. Considereu declarar-lo com a anul·lable.

public class LlistatInventariTabularFilter: IDtoData
{
    public required MagatzemMinimalRes Magatzem { get; set; }

    public required FamiliaMinimalRes FamiliaIni { get; set; }

    public required FamiliaMinimalRes FamiliaFi { get; set; }

    public required ArticleMinimalRes ArticleIni { get; set; }

    public required ArticleMinimalRes ArticleFi { get; set; }

    public bool VeureExistenciaZero { get; set; } = false;

    public TipusInventariEnum CodiTipusInventari { get; set; }

    public TipusInventariTypeWrapper? TipusInventari {
        get {
            return _tipusInventari;
        }
        set {
            _tipusInventari = value;
            CodiTipusInventari = value != null
                ? value.Type
                : TipusInventariEnum.Actual; // ficticio
        }
    }

    /// <summary>
    /// Defaults to today's date at midnight, not the current time of day.
    /// </summary>
    public DateTime DataFi { get; set; } = DateTime.Today;

    private TipusInventariTypeWrapper? _tipusInventari;
}
