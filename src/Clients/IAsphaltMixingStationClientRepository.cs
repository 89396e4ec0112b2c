/*
 * Plant repository that adds a lookup of one plant by device number.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public interface IAsphaltMixingStationClientRepository : IRepository<AsphaltMixingStationClient, Guid>
{
    Task<AsphaltMixingStationClient> GetAsync(string deviceNo);
}
