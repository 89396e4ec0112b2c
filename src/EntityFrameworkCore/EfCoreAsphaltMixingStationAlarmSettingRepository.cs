/*
 * EF Core repository for alarm settings; every read, insert, update and delete comes unchanged
 * from the generic EfCoreRepository base.
 */
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class EfCoreAsphaltMixingStationAlarmSettingRepository
    : EfCoreRepository<AsphaltMixingStationDbContext, AsphaltMixingStationAlarmSetting, Guid>, IAsphaltMixingStationAlarmSettingRepository
{
    public EfCoreAsphaltMixingStationAlarmSettingRepository(AsphaltMixingStationDbContext dbContext)
        : base(dbContext)
    {
    }
}
