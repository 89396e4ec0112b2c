/*
 * Declares report queries that all return lists: a material report built from a request DTO, three
 * time-value series named for hours, days and months, and two grouped series. Only the material
 * and overproof reports take any argument.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public interface IAsphaltMixingStationReportAppService : IApplicationService
{
    Task<ListResultDto<AsphaltMixingStationDetailReportDto>> GetDetailReportListAsync(AsphaltMixingStationDetailReportRequestDto input);

    Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetHoursReportListAsync();

    Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetDaysReportListAsync();

    Task<ListResultDto<AsphaltMixingStationTimeValueDto>> GetMonthsReportListAsync();

    Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetAsphaltContentReportListAsync();

    Task<ListResultDto<AsphaltMixingStationGroupTimeValueDto>> GetOverproofReportListAsync(string type);
}
