/*
 * Recipe CRUD contract: paged lists filter by ClientId, create and update share one input type,
 * and results carry the client name.
 */
using Volo.Abp.Application.Services;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public interface IAsphaltMixingStationClientRecipeAppService : ICrudAppService<
    AsphaltMixingStationClientRecipeDto,
    Guid,
    AsphaltMixingStationClientRecipePagedAndSortedResultRequestDto,
    CreateUpdateAsphaltMixingStationClientRecipeDto,
    CreateUpdateAsphaltMixingStationClientRecipeDto>
{
}
