// Stand-in for ABP's Volo.Abp.Application.Dtos: the DTO base types.
namespace Volo.Abp.Application.Dtos;

public class EntityDto<TKey>
{
    public TKey Id { get; set; }
}

public class PagedAndSortedResultRequestDto
{
    public string Sorting { get; set; }

    public int SkipCount { get; set; }

    /// <summary>
    /// Unlike ABP, nothing here rejects values above MaxMaxResultCount.
    /// </summary>
    public int MaxResultCount { get; set; } = 10;
}

public class ListResultDto<T>(IReadOnlyList<T> items)
{
    public IReadOnlyList<T> Items { get; set; } = items;
}

public class PagedResultDto<T>(long totalCount, IReadOnlyList<T> items) : ListResultDto<T>(items)
{
    public long TotalCount { get; set; } = totalCount;
}
