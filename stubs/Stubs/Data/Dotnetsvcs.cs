// Stand-in for the Dotnetsvcs data-access library (not served): context and transaction wrappers
// and the projection factory, as the plug-in's handlers call them.
using System.Data;

namespace Dotnetsvcs.DbCtx.Abstractions
{
    using Dotnetsvcs.DbCtx.Abstractions.Transactions;

    /// <summary>Creates a new context wrapper on each call.</summary>
    public interface IDbCtxWrapperFactory
    {
        IDbCtxWrapper CreateCtx();
    }

    /// <summary>
    /// Wraps one EF Core context. Disposing it ends its transaction and leaves the context usable,
    /// so a deferred query handed on by a handler can still run.
    /// </summary>
    public interface IDbCtxWrapper : IDisposable
    {
        Task<ITxWrapper> BeginTransaccioAsync(IsolationLevel isolationLevel);
        IQueryable<T> SetAsNoTracking<T>() where T : class;
        Task<T?> FindAsync<T>(params object[] keys) where T : class;
        void Remove<T>(T entity) where T : class;
        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
        T GetDbContext<T>() where T : class;
    }
}

namespace Dotnetsvcs.DbCtx.Abstractions.Transactions
{
    public interface ITxWrapper : IDisposable
    {
        Task CommitAsync();
        Task RollbackAsync();
    }
}

namespace Dotnetsvcs.Svc.Abstractions
{
    public interface IProjectionFactory<T>
    {
        T Create();
    }
}
