// Stand-in for the host ERP's database exception handling (MyApp.Common.Exceptions).
using FirebirdSql.Data.FirebirdClient;
using Microsoft.EntityFrameworkCore;

namespace MyApp.Common.Exceptions
{
    public static class HandleDbExceptions
    {
        public const int NotFound = 0, GeneralError = -1, ForeignKeyViolation = -2, UniqueKeyViolation = -3;

        // Firebird status codes: foreign_key, unique_key_violation, no_dup.
        private const int IscForeignKey = 335544466, IscUniqueKeyViolation = 335544665, IscNoDup = 335544349;

        /// <summary>
        /// The result code of a failed save: a key violation reported by Firebird, NotFound when the
        /// row was gone (0 rows affected), else GeneralError.
        /// </summary>
        public static int HandleDbUpdateException(DbUpdateException ex) => ex switch
        {
            DbUpdateConcurrencyException => NotFound,
            { InnerException: FbException fb } when fb.Errors.Any(e => e.Number == IscForeignKey) => ForeignKeyViolation,
            { InnerException: FbException fb } when fb.Errors.Any(e => e.Number is IscUniqueKeyViolation or IscNoDup) => UniqueKeyViolation,
            _ => GeneralError,
        };
    }
}
