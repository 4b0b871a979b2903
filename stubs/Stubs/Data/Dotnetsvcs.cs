// Stand-in for the Dotnetsvcs data-access library (not served): context and transaction wrappers
// and the projection factory, as the plug-in's handlers call them.
using System.Data;
using Autofac;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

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

    /// <summary>A new context from the host's IDbContextFactory, in a new wrapper, on each call.</summary>
    public sealed class DbCtxWrapperFactory<TDbContext>(IDbContextFactory<TDbContext> contextFactory) : IDbCtxWrapperFactory
        where TDbContext : DbContext
    {
        public IDbCtxWrapper CreateCtx() => new DbCtxWrapper(contextFactory.CreateDbContext());
    }

    public sealed class DbCtxWrapper(DbContext context) : IDbCtxWrapper
    {
        private ITxWrapper? _tx;

        public async Task<ITxWrapper> BeginTransaccioAsync(IsolationLevel isolationLevel) =>
            _tx = new TxWrapper(await context.Database.BeginTransactionAsync(isolationLevel));

        public IQueryable<T> SetAsNoTracking<T>() where T : class => context.Set<T>().AsNoTracking();
        public async Task<T?> FindAsync<T>(params object[] keys) where T : class => await context.Set<T>().FindAsync(keys);
        public void Remove<T>(T entity) where T : class => context.Set<T>().Remove(entity);
        public Task<int> SaveChangesAsync(CancellationToken cancellationToken = default) => context.SaveChangesAsync(cancellationToken);
        public T GetDbContext<T>() where T : class => (T)(object)context;

        /// <summary>Ends the transaction only: the context is not disposed.</summary>
        public void Dispose() => _tx?.Dispose();
    }
}

namespace Dotnetsvcs.DbCtx.Abstractions.Transactions
{
    public interface ITxWrapper : IDisposable
    {
        Task CommitAsync();
        Task RollbackAsync();
    }

    public sealed class TxWrapper(IDbContextTransaction transaction) : ITxWrapper
    {
        public Task CommitAsync() => transaction.CommitAsync();
        public Task RollbackAsync() => transaction.RollbackAsync();

        /// <summary>
        /// Disposing an uncommitted transaction rolls it back; it does nothing once the transaction
        /// was disposed already (e.g. with its context).
        /// </summary>
        public void Dispose() => transaction.Dispose();
    }
}

namespace Dotnetsvcs.Svc.Abstractions
{
    public interface IProjectionFactory<T>
    {
        T Create();
    }

    /// <summary>Each Create() resolves a new T from the container.</summary>
    public sealed class ProjectionFactory<T>(ILifetimeScope scope) : IProjectionFactory<T> where T : notnull
    {
        public T Create() => scope.Resolve<T>();
    }
}
