/*
 * Output for a plant client; the tests look up cached plants by DeviceNo.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;

public class AsphaltMixingStationClientDto : EntityDto<Guid>
{
    public string Name { get; set; }

    public string DeviceNo { get; set; }
}
