/*
 * Read-only service over material detail rows, adding GetAllListAsync, which returns a plain list
 * of detail DTOs for a given record Id.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public interface IAsphaltMixingStationDetailAppService
    : IReadOnlyAppService<AsphaltMixingStationDetailDto, Guid, PagedAndSortedResultRequestDto>
{
    Task<List<AsphaltMixingStationDetailDto>> GetAllListAsync(Guid recordId);
}
