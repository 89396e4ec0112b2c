/*
 * EF Core repository for plants that adds a lookup by device number.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Clients;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class EfCoreAsphaltMixingStationClientRepository
    : EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationClient, Guid>, IAsphaltMixingStationClientRepository
{
    public EfCoreAsphaltMixingStationClientRepository(AsphaltMixingStationDbContext dbContext)
        : base(dbContext)
    {
    }

    public virtual async Task<AsphaltMixingStationClient> GetAsync(string deviceNo)
    {
        // Gives null, not an exception, when no plant has this number; with duplicates, whichever
        // row the unordered query yields first.
        return await (await GetQueryableAsync()).FirstOrDefaultAsync(x => x.DeviceNo == deviceNo);
    }
}
