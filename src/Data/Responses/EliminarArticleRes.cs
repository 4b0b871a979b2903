/*
 * Carries the outcome of an article delete as a numeric result code and a message, which starts
 * empty.
 */
using MyApp.Application.Infrastructure.Interfaces.Commands;

namespace MyApp.Articles.StdGridPlugin.Data.Responses;

public record EliminarArticleRes : IEliminarRes
{
  #region Properties
public int ResultCode { get; init; }
public string ResultMessage { get; init; } = string.Empty;
  #endregion

}
