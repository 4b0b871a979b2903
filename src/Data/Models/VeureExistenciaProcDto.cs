/*
 * Receives one result row whose column names match these properties one to one, as the summary
 * lists them. Text columns start as empty strings rather than null, and numeric columns start at
 * zero until the row is filled.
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
///       EXISTENCIA,
///       PMIG ,
///       PCOST
/// </returns>
/// </summary>
public class VeureExistenciaProcDto: IDtoData
{
	public int NUMMAG { get; set; }
	
	public string ARTICLE { get; set; } = string.Empty;
	
	public string DESCRIP { get; set; } = string.Empty;

	public string FAMILIA { get; set; } = string.Empty;
	
	public string NOM_FAMI { get; set; } = string.Empty;
	
	public decimal EXISTENCIA { get; set; }
	
	public decimal PMIG { get; set; }

	public decimal PCOST { get; set; }
}
