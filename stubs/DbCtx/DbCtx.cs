// Stand-in for Dotnetsvcs.DbCtx.Abstractions, which no registry serves: the members this
// project calls, implemented over an EF Core DbContext.
using System.Data;
using Dotnetsvcs.DbCtx.Abstractions.Transactions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace Dotnetsvcs.DbCtx.Abstractions.Transactions
{
    /// <summary>A database transaction.</summary>
    public interface ITxWrapper : IAsyncDisposable
    {
        Task CommitAsync();
        Task RollbackAsync();
    }
}

namespace Dotnetsvcs.DbCtx.Abstractions
{
    /// <summary>Makes a unit of work over the database.</summary>
    public interface IDbCtxWrapperFactory
    {
        IDbCtxWrapper Create();
    }

    /// <summary>A unit of work: reads, tracked changes and transactions.</summary>
    public interface IDbCtxWrapper : IAsyncDisposable
    {
        ValueTask<T> FindAsync<T>(params object[] keys) where T : class;
        IQueryable<T> Query<T>() where T : class;
        void Add<T>(T entity) where T : class;
        void Remove<T>(T entity) where T : class;
        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
        Task<ITxWrapper> BeginTransactionAsync(IsolationLevel isolationLevel);
    }

    /// <summary>Makes an <see cref="IDbCtxWrapper"/> over each new context of an EF Core factory.</summary>
    public class DbCtxWrapperFactory<TContext>(IDbContextFactory<TContext> factory) : IDbCtxWrapperFactory
        where TContext : DbContext
    {
        public IDbCtxWrapper Create() => new DbCtxWrapper(factory.CreateDbContext());
    }

    internal class DbCtxWrapper(DbContext ctx) : IDbCtxWrapper
    {
        public ValueTask<T> FindAsync<T>(params object[] keys) where T : class => ctx.FindAsync<T>(keys);
        public IQueryable<T> Query<T>() where T : class => ctx.Set<T>().AsNoTracking();
        public void Add<T>(T entity) where T : class => ctx.Add(entity);
        public void Remove<T>(T entity) where T : class => ctx.Remove(entity);
        public Task<int> SaveChangesAsync(CancellationToken cancellationToken = default) => ctx.SaveChangesAsync(cancellationToken);

        public async Task<ITxWrapper> BeginTransactionAsync(IsolationLevel isolationLevel) =>
            new TxWrapper(await ctx.Database.BeginTransactionAsync(isolationLevel));

        public ValueTask DisposeAsync() => ctx.DisposeAsync();
    }

    internal class TxWrapper(IDbContextTransaction tx) : ITxWrapper
    {
        public Task CommitAsync() => tx.CommitAsync();
        public Task RollbackAsync() => tx.RollbackAsync();
        public ValueTask DisposeAsync() => tx.DisposeAsync();
    }
}
