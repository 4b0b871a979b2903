/*
 * Receives one result row with the same columns as VeureExistenciaProcDto plus VNSERIE_LOT, which
 * sits between NOM_FAMI and EXISTENCIA in the summary's column list. Text columns start as empty
 * strings and numbers start at zero until the row is filled.
 */
using MyApp.Application.Abstractions.Dtos;

namespace MyApp.Articles.StdGridPlugin.Data.Models;

/// <summary>
/// Summary
/// <returns>
///       NUMMAG,
///      ARTICLE,
///       DESCRIP,
///       FAMILIA,
///       NOM_FAMI,
///       VNSERIE_LOT,
///       EXISTENCIA,
///       PMIG ,
///       PCOST
/// </returns>
/// </summary>
public class VeureExistenciaProcLotDto: IDtoData
{
	public int NUMMAG { get; set; }

	public string ARTICLE { get; set; } = string.Empty;

	public string DESCRIP { get; set; } = string.Empty;

	public string FAMILIA { get; set; } = string.Empty;

	public string NOM_FAMI { get; set; } = string.Empty;

	public string VNSERIE_LOT { get; set; } = string.Empty;

	public decimal EXISTENCIA { get; set; }

	public decimal PMIG { get; set; }

	public decimal PCOST { get; set; }
}
