// Stand-in for the host ERP's map of database result codes to message keys (MyApp.Application.Infrastructure.DbMessages).
using MyApp.Common.Exceptions;

namespace MyApp.Application.Infrastructure.DbMessages
{
    public static class DbResultsMap
    {
        /// <summary>The message key of a result code: rows affected (> 0), 0 not found, or an error code.</summary>
        public static string GetDbMessageMap(int dbResult) => dbResult switch
        {
            > 0 => "Operació realitzada correctament.",
            HandleDbExceptions.NotFound => "No s'ha trobat cap registre.",
            HandleDbExceptions.ForeignKeyViolation => "No es pot eliminar el registre perquè està en ús.",
            HandleDbExceptions.UniqueKeyViolation => "Ja existeix un registre amb la mateixa clau.",
            _ => "S'ha produït un error a la base de dades.",
        };
    }
}
