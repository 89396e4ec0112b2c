/*
 * Plant entity with a name and device number, soft-deletable through IsDeleted. GetDefault gives
 * an unsaved placeholder for a device number, already flagged deleted.
 */
using Volo.Abp;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

public class AsphaltMixingStationClient : AggregateRoot<Guid>, ISoftDelete
{
    public string Name { get; set; }

    public string DeviceNo { get; set; }

    public bool IsDeleted { get; set; }

    public static AsphaltMixingStationClient GetDefault(string deviceNo)
    {
        return new AsphaltMixingStationClient { DeviceNo = deviceNo, IsDeleted = true };
    }
}
