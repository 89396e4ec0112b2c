/*
 * Serves create, read, update, delete and paged listing of client recipes through ABP's
 * CrudAppService. Lists are limited to one client, and each returned DTO carries the owning
 * client's name. The base class runs every call and invokes the overridden hooks: the filtered
 * query narrows results by client, and the two mapping hooks fill ClientName after the base
 * mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Microsoft.Extensions.Localization;

using Microsoft.AspNetCore.Authorization;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public class AsphaltMixingStationClientRecipeAppService :
    CrudAppService<
    AsphaltMixingStationClientRecipe,
    AsphaltMixingStationClientRecipeDto,
    Guid,
    AsphaltMixingStationClientRecipePagedAndSortedResultRequestDto,
    CreateUpdateAsphaltMixingStationClientRecipeDto,
    CreateUpdateAsphaltMixingStationClientRecipeDto>,
    IAsphaltMixingStationClientRecipeAppService
{
    private readonly IAsphaltMixingStationClientRecipeRepository _repository;
    private readonly IAsphaltMixingStationClientRepository _clientRepository;

    /// <summary>
    /// All five operations are guarded by the same permission, so any user holding it can both read
    /// and change recipes.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationClient.Recipe";
    protected override string GetListPolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationClient.Recipe";
    protected override string CreatePolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationClient.Recipe";
    protected override string UpdatePolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationClient.Recipe";
    protected override string DeletePolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationClient.Recipe";

    public AsphaltMixingStationClientRecipeAppService(IAsphaltMixingStationClientRecipeRepository repository, IAsphaltMixingStationClientRepository clientRepository) : base(repository)
    {
        _repository = repository;
        _clientRepository = clientRepository;
    }

    protected override async Task<IQueryable<AsphaltMixingStationClientRecipe>> CreateFilteredQueryAsync(AsphaltMixingStationClientRecipePagedAndSortedResultRequestDto input)
    {
        var queryable = await base.CreateFilteredQueryAsync(input);
        // The ClientId match is applied on top of the base filter, so a request lists only the
        // recipes of the client it names, and paging and sorting then run on that subset.
        return queryable.Where(x => x.ClientId == input.ClientId);
    }

    protected override async Task<List<AsphaltMixingStationClientRecipeDto>> MapToGetListOutputDtosAsync(List<AsphaltMixingStationClientRecipe> entities)
    {
        // Every client is loaded once per list call and searched in memory for each DTO, instead
        // of querying once per recipe.
        var clients = await _clientRepository.GetListAsync();
        var dtos = await base.MapToGetListOutputDtosAsync(entities);
        if (clients != null && clients.Count > 0)
        {
            foreach (var dto in dtos)
            {
                var cli = clients.FirstOrDefault(x => x.Id == dto.ClientId);
                // A recipe whose client is not found keeps whatever ClientName the base mapping
                // gave it.
                if (cli != null)
                {
                    dto.ClientName = cli.Name;
                }
            }
        }
        return dtos;
    }

    protected override async Task<AsphaltMixingStationClientRecipeDto> MapToGetOutputDtoAsync(AsphaltMixingStationClientRecipe entity)
    {
        var dto = await base.MapToGetOutputDtoAsync(entity);
        // Unlike the list hook, this path does not tolerate a missing client, because ABP's
        // GetAsync throws when the id is not found. Passing true asks the repository to include
        // details.
        var client = await _clientRepository.GetAsync(dto.ClientId, true);
        dto.ClientName = client.Name;
        return dto;
    }
}
