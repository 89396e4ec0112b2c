// Stand-in for ABP's Volo.Abp.Linq, through EF Core.
using Microsoft.EntityFrameworkCore;

namespace Volo.Abp.Linq;

public class AsyncQueryableExecuter
{
    public Task<List<T>> ToListAsync<T>(IQueryable<T> queryable)
    {
        return queryable.ToListAsync();
    }

    public Task<double> SumAsync(IQueryable<double> queryable)
    {
        return queryable.SumAsync();
    }

    public Task<int> CountAsync<T>(IQueryable<T> queryable)
    {
        return queryable.CountAsync();
    }
}
