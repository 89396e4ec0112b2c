/*
 * Invalidates a client's cached recipe data whenever any of its recipes is created, updated or
 * deleted. The client's recipe list and current recipe are then rebuilt on their next access.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.EventBus;

namespace Zalvotia.Ics.AsphaltMixingStation.LocalEventHandlers;

public class AsphaltMixingStationClientRecipeLocalEventHandler
    : ILocalEventHandler<EntityChangedEventData<AsphaltMixingStationClientRecipe>>, ITransientDependency
{
    private readonly AsphaltMixingStationClientRecipeCacheManager CacheManager;

    public AsphaltMixingStationClientRecipeLocalEventHandler(AsphaltMixingStationClientRecipeCacheManager cacheManager)
    {
        CacheManager = cacheManager;
    }

    public virtual async Task HandleEventAsync(EntityChangedEventData<AsphaltMixingStationClientRecipe> eventData)
    {
        // Both caches are keyed by the recipe's ClientId. Both are removed because a change to a
        // single recipe can alter either the list or which recipe is current.
        await CacheManager.RemoveClientRecipeListCacheAsync(eventData.Entity.ClientId);
        await CacheManager.RemoveClientCurrentRecipeCacheAsync(eventData.Entity.ClientId);
    }
}
