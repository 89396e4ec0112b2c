/*
 * Paged and sorted recipe query, narrowed to one client by ClientId.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;

public class AsphaltMixingStationClientRecipePagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public Guid ClientId { get; set; }
}
