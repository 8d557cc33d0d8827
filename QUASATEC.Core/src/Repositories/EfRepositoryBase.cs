/*
 * Reads and writes one entity type through Entity Framework for a given DbContext. Every read
 * starts in Source, which picks the given query or the context's set and turns tracking off when
 * asked; most reads then pass through Compose for include, filter and order, and end in one row, a
 * list, a count, an existence check, an AutoMapper projection or a page. Entity reads track by
 * default, while existence, count and projection reads do not. Every write uses the given context
 * or Context and saves before it returns.
 */
using System.Data;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.Storage;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;

namespace QUASATEC.Core.Repositories;

/// <summary>
/// Entity Framework repository over one entity of TContext. Reads start from the given query when
/// there is one, otherwise from the context's own set; writes go to the given context when there is
/// one, otherwise to Context, and save immediately.
/// </summary>
public class EfRepositoryBase<TEntity, TContext> : ISyncRepository<TEntity>, IAsyncRepository<TEntity>, IQuery<TEntity>
    where TEntity : class, IEntity, new()
    where TContext : DbContext
{
    /// <summary>
    /// The context serves every call that is not given a query or a context of its own.
    /// </summary>
    public EfRepositoryBase(TContext context)
    {
        Context = context;
    }

    protected TContext Context { get; }

    public IQueryable<TEntity> Query()
    {
        // Returns the context's whole set with no filter, for callers to build a query they pass
        // back in as the query argument.
        return Context.Set<TEntity>();
    }

    /// <summary>
    /// Without tracking the rows are read with AsNoTracking, so later edits to them are not saved
    /// unless they are passed to Update.
    /// </summary>
    private IQueryable<TEntity> Source(IQueryable<TEntity> query, bool enableTracking)
    {
        // A given query is the starting point, so its own filters and includes stay in effect
        // beneath whatever Compose adds.
        var source = query ?? Context.Set<TEntity>();
        return enableTracking ? source : source.AsNoTracking();
    }

    /// <summary>
    /// With all three given the result is source, then include, then Where(predicate), then
    /// orderBy, so the order is applied last; a null argument skips its step.
    /// </summary>
    private IQueryable<TEntity> Compose(IQueryable<TEntity> source,
        Expression<Func<TEntity, bool>> predicate,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include)
    {
        if (include != null) source = include(source);
        if (predicate != null) source = source.Where(predicate);
        if (orderBy != null) source = orderBy(source);
        return source;
    }

    public TEntity Get(Expression<Func<TEntity, bool>> predicate,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = true,
        IQueryable<TEntity> query = null)
    {
        // No order is applied, so when several rows match, which one comes back is up to the
        // database; null when none match.
        return Compose(Source(query, enableTracking), predicate, null, include).FirstOrDefault();
    }

    public TResult Get<TResult>(Expression<Func<TEntity, bool>> predicate,
        Expression<Func<TEntity, TResult>> selector,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = true,
        IQueryable<TEntity> query = null)
    {
        // The selector becomes part of the query, so only the selected values are read; with no
        // match the result is default(TResult).
        return Compose(Source(query, enableTracking), predicate, null, include).Select(selector).FirstOrDefault();
    }

    public List<TEntity> GetList(Expression<Func<TEntity, bool>> predicate = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = true,
        IQueryable<TEntity> query = null)
    {
        return Compose(Source(query, enableTracking), predicate, orderBy, include).ToList();
    }

    public List<TResult> GetList<TResult>(Expression<Func<TEntity, TResult>> selector,
        Expression<Func<TEntity, bool>> predicate = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = true,
        IQueryable<TEntity> query = null)
    {
        return Compose(Source(query, enableTracking), predicate, orderBy, include).Select(selector).ToList();
    }

    public bool IsExists(Expression<Func<TEntity, bool>> predicate,
        bool enableTracking = false,
        IQueryable<TEntity> query = null)
    {
        // Compose is not used here, so only the predicate and any filters of a given query apply.
        return Source(query, enableTracking).Any(predicate);
    }

    public int CountOfRecord(Expression<Func<TEntity, bool>> predicate = null,
        bool enableTracking = false,
        IQueryable<TEntity> query = null)
    {
        var source = Source(query, enableTracking);
        // A null predicate counts the whole source, including any filters of a given query.
        return predicate == null ? source.Count() : source.Count(predicate);
    }

    public TModel GetAutoMapper<TModel>(Expression<Func<TEntity, bool>> predicate,
        IConfigurationProvider configurationProvider,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = false,
        IQueryable<TEntity> query = null)
    {
        // ProjectTo turns the mapping into the query's select, so entities are not loaded before
        // mapping; default(TModel) when none match.
        return Compose(Source(query, enableTracking), predicate, null, include)
            .ProjectTo<TModel>(configurationProvider)
            .FirstOrDefault();
    }

    public List<TModel> GetListAutoMapper<TModel>(IConfigurationProvider configurationProvider,
        Expression<Func<TEntity, bool>> predicate = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        bool enableTracking = false,
        IQueryable<TEntity> query = null)
    {
        return Compose(Source(query, enableTracking), predicate, orderBy, include)
            .ProjectTo<TModel>(configurationProvider)
            .ToList();
    }

    /// <summary>
    /// The projection runs in the database; paging follows IQueryablePaginateExtensions (size 0
    /// returns every row on one page, an index past the end is pulled back to the last page).
    /// </summary>
    public IPaginate<TModel> GetPageListAutoMapper<TModel>(IConfigurationProvider configurationProvider,
        Expression<Func<TEntity, bool>> predicate = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        int page = 0,
        int size = 10,
        int from = 0,
        bool enableTracking = false,
        IQueryable<TEntity> query = null) where TModel : class, new()
    {
        return Compose(Source(query, enableTracking), predicate, orderBy, include)
            .ProjectTo<TModel>(configurationProvider)
            .ToPaginate(page, size, from);
    }

    public Task<IPaginate<TModel>> GetPageListAsyncAutoMapper<TModel>(IConfigurationProvider configurationProvider,
        Expression<Func<TEntity, bool>> predicate = null,
        Func<IQueryable<TEntity>, IOrderedQueryable<TEntity>> orderBy = null,
        Func<IQueryable<TEntity>, IIncludableQueryable<TEntity, object>> include = null,
        int page = 0,
        int size = 10,
        int from = 0,
        bool enableTracking = false,
        IQueryable<TEntity> query = null) where TModel : class, new()
    {
        // The query is composed synchronously and the task from ToPaginateAsync is handed back as
        // is, so a failure while composing throws before any task exists.
        return Compose(Source(query, enableTracking), predicate, orderBy, include)
            .ProjectTo<TModel>(configurationProvider)
            .ToPaginateAsync(page, size, from);
    }

    public void Add(TEntity entity, DbContext context = null)
    {
        // The returned instance is dropped; generated keys can still be read from the entity that
        // was passed in.
        AddCallback(entity, context);
    }

    /// <summary>
    /// Returns the same instance after the save, so keys the database generated are filled in.
    /// </summary>
    public TEntity AddCallback(TEntity entity, DbContext context = null)
    {
        // A different context lets the add join that context's work; SaveChanges runs at once, so
        // each call is saved on its own unless a transaction is open on that context.
        var dbContext = context ?? Context;
        dbContext.Set<TEntity>().Add(entity);
        dbContext.SaveChanges();
        return entity;
    }

    public void Update(TEntity entity, bool enableTracking = false, DbContext context = null)
    {
        UpdateCallback(entity, enableTracking, context);
    }

    /// <summary>
    /// With tracking, an entity the context already tracks is saved with only the changes the
    /// context detected. Otherwise it is attached and every column is written.
    /// </summary>
    public TEntity UpdateCallback(TEntity entity, bool enableTracking = false, DbContext context = null)
    {
        var dbContext = context ?? Context;
        // Cases: enableTracking false always calls Update, writing every column; true with a
        // detached entity calls Update too; true with an already tracked entity skips Update and
        // saves only the changes detected.
        if (!enableTracking || dbContext.Entry(entity).State == EntityState.Detached)
            dbContext.Set<TEntity>().Update(entity);
        dbContext.SaveChanges();
        return entity;
    }

    public void Delete(TEntity entity, DbContext context = null)
    {
        var dbContext = context ?? Context;
        // Remove marks the entity Deleted, attaching it first when the context does not track it.
        dbContext.Set<TEntity>().Remove(entity);
        dbContext.SaveChanges();
    }

    public void DeleteRange(IEnumerable<TEntity> entities, DbContext context = null)
    {
        var dbContext = context ?? Context;
        // All entities are removed in one SaveChanges call; an empty sequence saves nothing.
        dbContext.Set<TEntity>().RemoveRange(entities);
        dbContext.SaveChanges();
    }

    public IDbContextTransaction CreateTransaction(IsolationLevel isolationLevel = IsolationLevel.ReadCommitted, DbContext context = null)
    {
        // The transaction belongs to the chosen context, so only writes given that same context
        // take part; the caller commits or rolls back and disposes it.
        return (context ?? Context).Database.BeginTransaction(isolationLevel);
    }
}
