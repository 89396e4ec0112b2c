/*
 * Recipe repository that adds a query for all recipes of one client id.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public interface IAsphaltMixingStationClientRecipeRepository : IRepository<AsphaltMixingStationClientRecipe, Guid>
{
    Task<List<AsphaltMixingStationClientRecipe>> GetListAsync(Guid clientId);
}
