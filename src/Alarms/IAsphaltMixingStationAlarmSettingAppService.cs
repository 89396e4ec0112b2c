/*
 * Declares the alarm-setting service: Guid-keyed CRUD with one DTO type for create and update,
 * plus GetAllListAsync, which takes no paging input and returns a plain list.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms;

public interface IAsphaltMixingStationAlarmSettingAppService : ICrudAppService<
    AsphaltMixingStationAlarmSettingDto,
    Guid,
    PagedAndSortedResultRequestDto,
    CreateUpdateAsphaltMixingStationAlarmSettingDto,
    CreateUpdateAsphaltMixingStationAlarmSettingDto>
{
    Task<ListResultDto<AsphaltMixingStationAlarmSettingDto>> GetAllListAsync();
}
