/*
 * Input for creating or updating alarm settings; it has no fields.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;

public class CreateUpdateAsphaltMixingStationAlarmSettingDto
{
}
