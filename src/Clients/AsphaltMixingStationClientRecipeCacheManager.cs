/*
 * Caches per-device client records, per-client recipe lists and each device's current recipe,
 * loading the first two from repositories on a miss. Every operation runs with no current tenant,
 * so cache keys and lookups are not tenant-specific. Remove methods evict entries so the next read
 * reloads, and the client-id overload resolves the device number before evicting.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients.Ctos;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Caching;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public class AsphaltMixingStationClientRecipeCacheManager : AsphaltMixingStationAppService
{
    /// <summary>
    /// Services are resolved lazily on first use, so the class needs no constructor injection.
    /// </summary>
    IDistributedCache<AsphaltMixingStationClient> ClientCache => LazyServiceProvider.GetRequiredService<IDistributedCache<AsphaltMixingStationClient>>();
    IDistributedCache<List<AsphaltMixingStationClientRecipe>, Guid> ClientRecipeListCache => LazyServiceProvider.GetRequiredService<IDistributedCache<List<AsphaltMixingStationClientRecipe>, Guid>>();
    IDistributedCache<AsphaltMixingStationClientRecipeCto> CurrentClientRecipeCache => LazyServiceProvider.GetRequiredService<IDistributedCache<AsphaltMixingStationClientRecipeCto>>();
    IAsphaltMixingStationClientRepository ClientRepository => LazyServiceProvider.GetRequiredService<IAsphaltMixingStationClientRepository>();
    IAsphaltMixingStationClientRecipeRepository ClientRecipeRepository => LazyServiceProvider.GetRequiredService<IAsphaltMixingStationClientRecipeRepository>();

    public virtual async Task<AsphaltMixingStationClient> GetClientCacheAsync(string deviceNo)
    {
        using (CurrentTenant.Change(null))
        {
            // On a miss the repository is queried; when it returns null a default client is cached
            // instead, so repeated lookups for an unknown device are served from the cache.
            var data = await ClientCache.GetOrAddAsync(
                deviceNo,
                async () => await ClientRepository.GetAsync(deviceNo) ?? AsphaltMixingStationClient.GetDefault(deviceNo));

            // A deleted client, whether cached or freshly loaded, is reported as null.
            return data.IsDeleted ? null : data;
        }
    }

    public virtual async Task RemoveClientCacheAsync(string deviceNo)
    {
        using (CurrentTenant.Change(null))
        {
            await ClientCache.RemoveAsync(deviceNo);
        }
    }

    public virtual async Task<List<AsphaltMixingStationClientRecipe>> GetClientRecipeListCacheAsync(Guid clientId)
    {
        using (CurrentTenant.Change(null))
        {
            // A null repository result is cached as an empty list, so an unknown client id yields
            // an empty list.
            return await ClientRecipeListCache.GetOrAddAsync(
                clientId,
                async () => await ClientRecipeRepository.GetListAsync(clientId) ?? new List<AsphaltMixingStationClientRecipe>());
        }
    }

    public virtual async Task RemoveClientRecipeListCacheAsync(Guid clientId)
    {
        using (CurrentTenant.Change(null))
        {
            await ClientRecipeListCache.RemoveAsync(clientId);
        }
    }


    public virtual async Task<AsphaltMixingStationClientRecipeCto> GetClientCurrentRecipeCacheAsync(string deviceNo)
    {
        using (CurrentTenant.Change(null))
        {
            // There is no loader here: a miss returns null, so this entry exists only after
            // SetClientCurrentRecipeCacheAsync has stored it.
            return await CurrentClientRecipeCache.GetAsync(deviceNo);
        }
    }
    public virtual async Task SetClientCurrentRecipeCacheAsync(string deviceNo, AsphaltMixingStationClientRecipeCto input)
    {
        using (CurrentTenant.Change(null))
        {
            // Entries expire one day after being set, even if never removed.
            await CurrentClientRecipeCache.SetAsync(deviceNo
                , input
                , new DistributedCacheEntryOptions
                {
                    AbsoluteExpirationRelativeToNow = TimeSpan.FromDays(1)
                });
        }
    }

    public virtual async Task RemoveClientCurrentRecipeCacheAsync(string deviceNo)
    {
        using (CurrentTenant.Change(null))
        {
            await CurrentClientRecipeCache.RemoveAsync(deviceNo);
        }
    }

    public virtual async Task RemoveClientCurrentRecipeCacheAsync(Guid clientId)
    {
        // The multi-tenant filter is disabled so a client belonging to any tenant can be found by
        // id before its device-number entry is evicted.
        using (DataFilter.Disable<IMultiTenant>())
        {
            var client = await ClientRepository.GetAsync(clientId);
            await RemoveClientCurrentRecipeCacheAsync(client.DeviceNo);
        }
    }
}
