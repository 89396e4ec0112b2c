/*
 * Starts the module's host through the shared test base. Checks that the mapper, the five
 * application services and the recipe cache manager resolve, and that exactly one local handler is
 * registered for plant-client changes and exactly one for recipe changes.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.EventBus;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation;

public class AsphaltMixingStationApplicationModuleTests : AsphaltMixingStationTestBase
{
    [Fact]
    public void Module_loads_with_validated_maps_and_every_service_resolves()
    {
        // Get throws when a type is not registered, so a missing service fails at the lookup
        // itself.
        Assert.NotNull(Get<IMapper>());
        Assert.NotNull(Get<IAsphaltMixingStationClientAppService>());
        Assert.NotNull(Get<IAsphaltMixingStationClientRecipeAppService>());
        Assert.NotNull(Get<IAsphaltMixingStationAlarmSettingAppService>());
        Assert.NotNull(Get<IAsphaltMixingStationDetailAppService>());
        Assert.NotNull(Get<IAsphaltMixingStationReportAppService>());
        Assert.NotNull(Get<AsphaltMixingStationClientRecipeCacheManager>());
        Assert.Single(Provider.GetServices<ILocalEventHandler<EntityChangedEventData<AsphaltMixingStationClient>>>());
        Assert.Single(Provider.GetServices<ILocalEventHandler<EntityChangedEventData<AsphaltMixingStationClientRecipe>>>());
    }
}
