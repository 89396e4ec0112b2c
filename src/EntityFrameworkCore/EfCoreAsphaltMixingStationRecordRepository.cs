/*
 * EF Core repository for mixing records; it adds nothing to the generic EfCoreRepository base,
 * which supplies every read and write.
 */
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class EfCoreAsphaltMixingStationRecordRepository
    : EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationRecord, Guid>, IAsphaltMixingStationRecordRepository
{
    public EfCoreAsphaltMixingStationRecordRepository(AsphaltMixingStationDbContext dbContext)
        : base(dbContext)
    {
    }
}
