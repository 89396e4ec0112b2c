/*
 * Clears the cached client entry whenever an AsphaltMixingStationClient entity is created, updated
 * or deleted, so later reads load it again from the store.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.EventBus;

namespace Zalvotia.Ics.AsphaltMixingStation.LocalEventHandlers;

public class AsphaltMixingStationClientLocalEventHandler
    : ILocalEventHandler<EntityChangedEventData<AsphaltMixingStationClient>>, ITransientDependency
{
    private readonly AsphaltMixingStationClientRecipeCacheManager CacheManager;

    public AsphaltMixingStationClientLocalEventHandler(AsphaltMixingStationClientRecipeCacheManager cacheManager)
    {
        CacheManager = cacheManager;
    }

    public virtual async Task HandleEventAsync(EntityChangedEventData<AsphaltMixingStationClient> eventData)
    {
        // The cache entry is keyed by the entity's DeviceNo rather than its Id.
        await CacheManager.RemoveClientCacheAsync(eventData.Entity.DeviceNo);
    }
}
