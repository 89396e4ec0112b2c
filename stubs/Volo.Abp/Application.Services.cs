// Stand-in for ABP's Volo.Abp.Application.Services; every permission policy is allowed (sign-in is the host's).
using System.Linq.Dynamic.Core;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Linq;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Application.Services;

public interface IApplicationService
{
}

public interface IReadOnlyAppService<TGetOutputDto, in TKey, in TGetListInput> : IApplicationService
{
    Task<TGetOutputDto> GetAsync(TKey id);

    Task<PagedResultDto<TGetOutputDto>> GetListAsync(TGetListInput input);
}

public interface ICrudAppService<TEntityDto, in TKey, in TGetListInput, in TCreateInput, in TUpdateInput>
    : IReadOnlyAppService<TEntityDto, TKey, TGetListInput>
{
    Task<TEntityDto> CreateAsync(TCreateInput input);

    Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input);

    Task DeleteAsync(TKey id);
}

public abstract class ApplicationService : IApplicationService, ITransientDependency
{
    public IServiceProvider LazyServiceProvider { get; set; }

    protected Type LocalizationResource { get; set; }

    protected Type ObjectMapperContext { get; set; }

    /// <summary>
    /// ObjectMapperContext is never read, so every service maps through the one AutoMapper IMapper;
    /// in ABP a set context selects that module's object mapper.
    /// </summary>
    protected IMapper ObjectMapper => LazyServiceProvider.GetRequiredService<IMapper>();

    protected IStringLocalizer L => LazyServiceProvider.GetRequiredService<IStringLocalizerFactory>().Create(LocalizationResource);

    protected ICurrentTenant CurrentTenant => LazyServiceProvider.GetRequiredService<ICurrentTenant>();

    protected IDataFilter DataFilter => LazyServiceProvider.GetRequiredService<IDataFilter>();

    protected AsyncQueryableExecuter AsyncExecuter { get; } = new();
}

public abstract class ReadOnlyAppService<TEntity, TGetOutputDto, TKey, TGetListInput>(IRepository<TEntity, TKey> repository)
    : ApplicationService, IReadOnlyAppService<TGetOutputDto, TKey, TGetListInput>
    where TEntity : Entity<TKey>
{
    protected IRepository<TEntity, TKey> Repository { get; } = repository;

    protected virtual string GetPolicyName { get; set; }

    protected virtual string GetListPolicyName { get; set; }

    public virtual async Task<TGetOutputDto> GetAsync(TKey id)
    {
        return await MapToGetOutputDtoAsync(await Repository.GetAsync(id));
    }

    public virtual async Task<PagedResultDto<TGetOutputDto>> GetListAsync(TGetListInput input)
    {
        await CheckGetListPolicyAsync();
        var query = await CreateFilteredQueryAsync(input);
        var totalCount = await AsyncExecuter.CountAsync(query);
        // Paging and sorting apply only when the input is PagedAndSortedResultRequestDto or
        // derives from it, while ABP pages any IPagedResultRequest. Without Sorting this stub
        // pages an unordered query, where ABP first applies its default sorting.
        if (input is PagedAndSortedResultRequestDto request)
        {
            if (!string.IsNullOrWhiteSpace(request.Sorting))
            {
                query = query.OrderBy(request.Sorting);
            }

            query = query.Skip(request.SkipCount).Take(request.MaxResultCount);
        }

        return new PagedResultDto<TGetOutputDto>(totalCount, await MapToGetListOutputDtosAsync(await AsyncExecuter.ToListAsync(query)));
    }

    protected virtual Task CheckGetListPolicyAsync()
    {
        return Task.CompletedTask;
    }

    protected virtual async Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input)
    {
        return await Repository.GetQueryableAsync();
    }

    protected virtual Task<TGetOutputDto> MapToGetOutputDtoAsync(TEntity entity)
    {
        return Task.FromResult(ObjectMapper.Map<TEntity, TGetOutputDto>(entity));
    }

    protected virtual Task<List<TGetOutputDto>> MapToGetListOutputDtosAsync(List<TEntity> entities)
    {
        return Task.FromResult(entities.Select(ObjectMapper.Map<TEntity, TGetOutputDto>).ToList());
    }
}

public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>(IRepository<TEntity, TKey> repository)
    : ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>(repository),
        ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    where TEntity : Entity<TKey>
{
    protected virtual string CreatePolicyName { get; set; }

    protected virtual string UpdatePolicyName { get; set; }

    protected virtual string DeletePolicyName { get; set; }

    public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
    {
        return await MapToGetOutputDtoAsync(await Repository.InsertAsync(ObjectMapper.Map<TCreateInput, TEntity>(input)));
    }

    public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
    {
        var entity = await Repository.GetAsync(id);
        ObjectMapper.Map(input, entity);
        return await MapToGetOutputDtoAsync(await Repository.UpdateAsync(entity));
    }

    public virtual Task DeleteAsync(TKey id)
    {
        return Repository.DeleteAsync(id);
    }
}
