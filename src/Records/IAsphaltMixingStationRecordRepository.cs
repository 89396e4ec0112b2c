/*
 * Record repository contract, adding nothing to the generic Guid-keyed repository.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public interface IAsphaltMixingStationRecordRepository : IRepository<AsphaltMixingStationRecord, Guid>
{
}
