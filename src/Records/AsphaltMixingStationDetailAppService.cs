/*
 * Read-only app service for mixing-station detail rows, adding a query that returns every detail
 * of one record ordered by Index.
 */
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public class AsphaltMixingStationDetailAppService : ReadOnlyAppService<
    AsphaltMixingStationDetail, AsphaltMixingStationDetailDto, Guid, PagedAndSortedResultRequestDto>, IAsphaltMixingStationDetailAppService
{
    private readonly IAsphaltMixingStationDetailRepository _repository;
    /// <summary>
    /// Single and list reads both require the same record permission.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationRecord";
    protected override string GetListPolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationRecord";
    public AsphaltMixingStationDetailAppService(IAsphaltMixingStationDetailRepository repository) : base(repository)
    {
        _repository = repository;
    }
    public async Task<List<AsphaltMixingStationDetailDto>> GetAllListAsync(Guid recordId)
    {
        // This method is not one of the base read methods, so it performs the list permission
        // check itself before querying.
        await CheckGetListPolicyAsync();

        var queryable = await _repository.GetQueryableAsync();

        var query = queryable.Where(x=>x.RecordId == recordId).OrderBy(x => x.Index);

        // No paging is applied, so all matching rows load; a recordId with no details yields an
        // empty list.
        var entities = await AsyncExecuter.ToListAsync(query);

        return await MapToGetListOutputDtosAsync(entities);
    }
}
