using System.Data;
using System.Linq.Expressions;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.Storage;
using QUASATEC.Core.Interfaces;

namespace QUASATEC.Core.Repositories;

/// <summary>
/// Reads and writes for one entity. A given query replaces the repository's own table as the
/// source (callers pass a DbSet of another context instance); a given context is the one written
/// to instead of the repository's own. Every write saves at once.
/// </summary>
public interface ISyncRepository<TEntity> where TEntity : class, IEntity, new()
{
    /// <summary>
    /// Returns the first match or null. Reads are tracked by default, while IsExists, CountOfRecord
    /// and the AutoMapper reads default to untracked.
    /// </summary>
    TEntity Get(Expression<Func<TEntity, bool>> predicate,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = true,
        IQueryable<TEntity> query = null);

    TResult Get<TResult>(Expression<Func<TEntity, bool>> predicate,
        Expression<Func<TEntity, TResult>> selector,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = true,
        IQueryable<TEntity> query = null);

    /// <summary>
    /// A null predicate returns every row, and a null orderBy leaves the order to the database.
    /// </summary>
    List<TEntity> GetList(Expression<Func<TEntity, bool>> predicate = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = true,
        IQueryable<TEntity> query = null);

    List<TResult> GetList<TResult>(Expression<Func<TEntity, TResult>> selector,
        Expression<Func<TEntity, bool>> predicate = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = true,
        IQueryable<TEntity> query = null);

    bool IsExists(Expression<Func<TEntity, bool>> predicate,
        bool enableTracking = false,
        IQueryable<TEntity> query = null);

    int CountOfRecord(Expression<Func<TEntity, bool>> predicate = null,
        bool enableTracking = false,
        IQueryable<TEntity> query = null);

    /// <summary>
    /// Maps the first match through configurationProvider and gives null when none matches.
    /// </summary>
    TModel GetAutoMapper<TModel>(Expression<Func<TEntity, bool>> predicate,
        IConfigurationProvider configurationProvider,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = false,
        IQueryable<TEntity> query = null);

    List<TModel> GetListAutoMapper<TModel>(IConfigurationProvider configurationProvider,
        Expression<Func<TEntity, bool>> predicate = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = false,
        IQueryable<TEntity> query = null);

    IPaginate<TModel> GetPageListAutoMapper<TModel>(IConfigurationProvider configurationProvider,
        Expression<Func<TEntity, bool>> predicate = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        int page = 0,
        int size = 10,
        int from = 0,
        bool enableTracking = false,
        IQueryable<TEntity> query = null) where TModel : class, new();

    Task<IPaginate<TModel>> GetPageListAsyncAutoMapper<TModel>(IConfigurationProvider configurationProvider,
        Expression<Func<TEntity, bool>> predicate = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        int page = 0,
        int size = 10,
        int from = 0,
        bool enableTracking = false,
        IQueryable<TEntity> query = null) where TModel : class, new();

    /// <summary>
    /// Add and AddCallback make the same write; only the Callback form hands back the saved
    /// instance.
    /// </summary>
    void Add(TEntity entity, DbContext context = null);

    TEntity AddCallback(TEntity entity, DbContext context = null);

    /// <summary>
    /// Setting enableTracking to true only skips re-attaching an instance the context already
    /// tracks. Otherwise every column is written.
    /// </summary>
    void Update(TEntity entity, bool enableTracking = false, DbContext context = null);

    TEntity UpdateCallback(TEntity entity, bool enableTracking = false, DbContext context = null);

    void Delete(TEntity entity, DbContext context = null);

    /// <summary>
    /// One save covers the whole sequence.
    /// </summary>
    void DeleteRange(IEnumerable<TEntity> entities, DbContext context = null);

    /// <summary>
    /// The default isolation is ReadCommitted, and the caller commits and disposes the returned
    /// transaction.
    /// </summary>
    IDbContextTransaction CreateTransaction(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted, DbContext context = null);
}
