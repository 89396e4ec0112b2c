/*
 * Recipe aggregate that belongs to one plant client through ClientId.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public class AsphaltMixingStationClientRecipe : AggregateRoot<Guid>
{
    public Guid ClientId { get; set; }
}
