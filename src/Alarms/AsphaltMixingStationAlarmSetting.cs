/*
 * Aggregate root for alarm settings, keyed by Guid, with no fields of its own.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms;

public class AsphaltMixingStationAlarmSetting : AggregateRoot<Guid>
{
}
