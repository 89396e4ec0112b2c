/*
 * Output for an alarm setting, carrying only the Guid Id from its base.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;

public class AsphaltMixingStationAlarmSettingDto : EntityDto<Guid>
{
}
