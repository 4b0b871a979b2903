/*
 * One row of the article grid, combining integer and string codes, decimal amounts, a Guid Id and
 * a date; every string member starts empty rather than null.
 */
using MyApp.Application.Abstractions.Dtos;

namespace MyApp.Articles.StdGridPlugin.Data.Responses;

public class ObtenirArticlesTabularRes : IDtoData
{
  #region Properties
 public Guid Id { get; set; }
public int CodiEmpresa { get; set; }
public string CodiArticle { get; set; } = string.Empty;
public string NomArticle { get; set; } = string.Empty;
public int CodiTipusIva { get; set; }
public string CodiUnitatArticle { get; set; } = string.Empty;
public string CodiFamilia { get; set; } = string.Empty;
public int CodiProveidor { get; set; }
public decimal UltimPreuCost { get; set; }
public decimal Existencia { get; set; }
/// <summary>
/// This is a non-nullable DateTime, so a row whose query never sets it holds DateTime.MinValue.
/// </summary>
public DateTime UltimaCompra { get; set; }
  #endregion

}
