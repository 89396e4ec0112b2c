/*
 * Repository contract for alarm settings, adding nothing to the generic Guid-keyed repository.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms;

public interface IAsphaltMixingStationAlarmSettingRepository : IRepository<AsphaltMixingStationAlarmSetting, Guid>
{
}
