/*
 * Exposes create, read, update, delete and list operations for asphalt mixing station clients
 * through the ABP CrudAppService base class, which handles mapping and permission checks.
 * GetAllListAsync adds an unpaged list that is guarded by the same permission as the paged list.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Volo.Abp.Caching;
using Microsoft.Extensions.Localization;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public class AsphaltMixingStationClientAppService :
    CrudAppService<
    AsphaltMixingStationClient,
    AsphaltMixingStationClientDto,
    Guid,
    PagedAndSortedResultRequestDto,
    CreateUpdateAsphaltMixingStationClientDto,
    CreateUpdateAsphaltMixingStationClientDto>,
    IAsphaltMixingStationClientAppService
{
    private readonly IAsphaltMixingStationClientRepository _repository;

    /// <summary>
    /// Get and GetList require the same permission, while create, update and delete each need their
    /// own child permission, which the base class checks before running the operation.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationClient";
    protected override string GetListPolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationClient";
    protected override string CreatePolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationClient.Create";
    protected override string UpdatePolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationClient.Update";
    protected override string DeletePolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationClient.Delete";

    public AsphaltMixingStationClientAppService(IAsphaltMixingStationClientRepository repository) : base(repository)
    {
        _repository = repository;
    }
    public virtual async Task<ListResultDto<AsphaltMixingStationClientDto>> GetAllListAsync()
    {
        // The permission check runs before the query, so a caller who is refused never causes a
        // database read.
        await CheckGetListPolicyAsync();
        // No paging or sorting is applied here, so every client row is loaded and returned in one
        // list.
        var list = await _repository.GetListAsync();
        return new ListResultDto<AsphaltMixingStationClientDto>(
            await MapToGetListOutputDtosAsync(list)
        );
    }
}
