// Stand-in for ABP's Volo.Abp.EntityFrameworkCore: saves at once, soft-deletes, publishes entity changes.
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EventBus;
using Volo.Abp.Linq;

namespace Volo.Abp.EntityFrameworkCore;

public class EfCoreRepository<TDbContext, TEntity, TKey>(TDbContext dbContext) : IRepository<TEntity, TKey>, ITransientDependency
    where TDbContext : DbContext
    where TEntity : Entity<TKey>
{
    public IServiceProvider LazyServiceProvider { get; set; }

    public AsyncQueryableExecuter AsyncExecuter { get; } = new();

    protected TDbContext DbContext { get; } = dbContext;

    public virtual Task<IQueryable<TEntity>> GetQueryableAsync()
    {
        IQueryable<TEntity> query = DbContext.Set<TEntity>();
        if (typeof(ISoftDelete).IsAssignableFrom(typeof(TEntity)))
        {
            query = query.Where(e => !EF.Property<bool>(e, nameof(ISoftDelete.IsDeleted)));
        }

        return Task.FromResult(query);
    }

    public virtual async Task<List<TEntity>> GetListAsync(bool includeDetails = false)
    {
        return await (await GetQueryableAsync()).ToListAsync();
    }

    public virtual async Task<TEntity> GetAsync(TKey id, bool includeDetails = true)
    {
        // includeDetails is ignored and FindAsync loads no related entities, whereas ABP's
        // repository includes details when it is true.
        var entity = await DbContext.Set<TEntity>().FindAsync(id);
        if (entity == null || entity is ISoftDelete { IsDeleted: true })
        {
            throw new EntityNotFoundException(typeof(TEntity), id);
        }

        return entity;
    }

    public virtual async Task<TEntity> InsertAsync(TEntity entity)
    {
        if (entity is Entity<Guid> { Id: var id } guidEntity && id == Guid.Empty)
        {
            // A random Guid from Guid.NewGuid; ABP assigns Ids through its IGuidGenerator,
            // sequential by default.
            guidEntity.Id = Guid.NewGuid();
        }

        DbContext.Add(entity);
        return await SaveAndPublishAsync(entity);
    }

    public virtual Task<TEntity> UpdateAsync(TEntity entity)
    {
        DbContext.Update(entity);
        return SaveAndPublishAsync(entity);
    }

    public virtual async Task DeleteAsync(TKey id)
    {
        var entity = await DbContext.Set<TEntity>().FindAsync(id);
        if (entity == null)
        {
            return;
        }

        if (entity is ISoftDelete softDelete)
        {
            softDelete.IsDeleted = true;
        }
        else
        {
            DbContext.Remove(entity);
        }

        await SaveAndPublishAsync(entity);
    }

    protected virtual async Task<TEntity> SaveAndPublishAsync(TEntity entity)
    {
        await DbContext.SaveChangesAsync();
        // Only EntityChangedEventData is published; ABP also raises the specific created, updated
        // or deleted events.
        await LazyServiceProvider.GetRequiredService<LocalEventBus>().PublishAsync(new EntityChangedEventData<TEntity>(entity));
        return entity;
    }
}
