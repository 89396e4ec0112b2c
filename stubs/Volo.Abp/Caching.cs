// Stand-in for ABP's Volo.Abp.Caching, over Microsoft's IDistributedCache, items as JSON.
using System.Text.Json;
using Microsoft.Extensions.Caching.Distributed;

namespace Volo.Abp.Caching;

public interface IDistributedCache<TCacheItem> : IDistributedCache<TCacheItem, string> where TCacheItem : class
{
}

public interface IDistributedCache<TCacheItem, TCacheKey> where TCacheItem : class
{
    Task<TCacheItem> GetAsync(TCacheKey key);

    Task<TCacheItem> GetOrAddAsync(TCacheKey key, Func<Task<TCacheItem>> factory);

    Task SetAsync(TCacheKey key, TCacheItem value, DistributedCacheEntryOptions options = null);

    Task RemoveAsync(TCacheKey key);
}

public class DistributedCache<TCacheItem>(IDistributedCache cache)
    : DistributedCache<TCacheItem, string>(cache), IDistributedCache<TCacheItem> where TCacheItem : class
{
}

public class DistributedCache<TCacheItem, TCacheKey>(IDistributedCache cache) : IDistributedCache<TCacheItem, TCacheKey>
    where TCacheItem : class
{
    public virtual async Task<TCacheItem> GetAsync(TCacheKey key)
    {
        var json = await cache.GetStringAsync(NormalizeKey(key));
        return json == null ? null : JsonSerializer.Deserialize<TCacheItem>(json);
    }

    public virtual async Task<TCacheItem> GetOrAddAsync(TCacheKey key, Func<Task<TCacheItem>> factory)
    {
        // Concurrent misses may each run the factory here; ABP serialises them with a lock.
        var value = await GetAsync(key);
        if (value == null)
        {
            value = await factory();
            await SetAsync(key, value);
        }

        return value;
    }

    public virtual Task SetAsync(TCacheKey key, TCacheItem value, DistributedCacheEntryOptions options = null)
    {
        // Empty options set no expiry, so items stay until removed; ABP falls back to its
        // configured default entry options.
        return cache.SetStringAsync(NormalizeKey(key), JsonSerializer.Serialize(value), options ?? new DistributedCacheEntryOptions());
    }

    public virtual Task RemoveAsync(TCacheKey key)
    {
        return cache.RemoveAsync(NormalizeKey(key));
    }

    protected virtual string NormalizeKey(TCacheKey key)
    {
        return $"{typeof(TCacheItem).FullName}:{key}";
    }
}
