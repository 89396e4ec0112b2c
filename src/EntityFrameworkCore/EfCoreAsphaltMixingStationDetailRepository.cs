/*
 * EF Core repository for the material detail rows of mixing records; all its behaviour comes from
 * the generic EfCoreRepository base.
 */
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class EfCoreAsphaltMixingStationDetailRepository
    : EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationDetail, Guid>, IAsphaltMixingStationDetailRepository
{
    public EfCoreAsphaltMixingStationDetailRepository(AsphaltMixingStationDbContext dbContext)
        : base(dbContext)
    {
    }
}
