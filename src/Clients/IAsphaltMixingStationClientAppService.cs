/*
 * Declares the plant service: Guid-keyed CRUD with one DTO type for create and update, plus
 * GetAllListAsync, which takes no paging input and returns a plain list.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public interface IAsphaltMixingStationClientAppService : ICrudAppService<
    AsphaltMixingStationClientDto,
    Guid,
    PagedAndSortedResultRequestDto,
    CreateUpdateAsphaltMixingStationClientDto,
    CreateUpdateAsphaltMixingStationClientDto>
{
    Task<ListResultDto<AsphaltMixingStationClientDto>> GetAllListAsync();
}
