/*
 * Production record of one device at RecordTime; details point back to it by RecordId, and the
 * reports bucket its Qty and AsphaltContent by time.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public class AsphaltMixingStationRecord : AggregateRoot<Guid>
{
    public string DeviceNo { get; set; }

    public string ProjectName { get; set; }

    public string Recipe { get; set; }

    public DateTime RecordTime { get; set; }

    public double Qty { get; set; }

    public double EachQty { get; set; }

    public double AsphaltContent { get; set; }
}
