/*
 * Recipe object with Id and ClientId, which the tests cache as a device's current recipe.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Ctos;

public class AsphaltMixingStationClientRecipeCto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
}
