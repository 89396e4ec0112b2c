/*
 * EF Core repository for plant recipes that adds a query for the recipes of one plant.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Clients;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class EfCoreAsphaltMixingStationClientRecipeRepository
    : EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationClientRecipe, Guid>, IAsphaltMixingStationClientRecipeRepository
{
    public EfCoreAsphaltMixingStationClientRecipeRepository(AsphaltMixingStationDbContext dbContext)
        : base(dbContext)
    {
    }

    public virtual async Task<List<AsphaltMixingStationClientRecipe>> GetListAsync(Guid clientId)
    {
        // Starts from the base queryable, so any filter the base applies still holds; an unknown
        // plant Id gives an empty list.
        return await (await GetQueryableAsync()).Where(x => x.ClientId == clientId).ToListAsync();
    }
}
