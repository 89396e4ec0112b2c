/*
 * Input for creating or updating a recipe; ClientId selects the owning plant.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;

public class CreateUpdateAsphaltMixingStationClientRecipeDto
{
    public Guid ClientId { get; set; }
}
