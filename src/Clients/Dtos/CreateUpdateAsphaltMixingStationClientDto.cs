/*
 * Input for creating or updating a plant client: its name and device number.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;

public class CreateUpdateAsphaltMixingStationClientDto
{
    public string Name { get; set; }

    public string DeviceNo { get; set; }
}
