// Stand-in for ABP's Volo.Abp.Domain.Repositories.
using Volo.Abp.Domain.Entities;
using Volo.Abp.Linq;

namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey> where TEntity : Entity<TKey>
{
    AsyncQueryableExecuter AsyncExecuter { get; }

    Task<IQueryable<TEntity>> GetQueryableAsync();

    Task<List<TEntity>> GetListAsync(bool includeDetails = false);

    Task<TEntity> GetAsync(TKey id, bool includeDetails = true);

    /// <summary>
    /// ABP also offers autoSave and cancellation parameters, which this stub lacks.
    /// </summary>
    Task<TEntity> InsertAsync(TEntity entity);

    Task<TEntity> UpdateAsync(TEntity entity);

    Task DeleteAsync(TKey id);
}
