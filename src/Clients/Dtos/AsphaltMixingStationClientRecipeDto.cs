/*
 * Recipe output that adds the owning client's name, which the service fills in.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;

public class AsphaltMixingStationClientRecipeDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }

    public string ClientName { get; set; }
}
