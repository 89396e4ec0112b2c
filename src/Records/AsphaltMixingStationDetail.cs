/*
 * Material line of a production record, linked to it by RecordId and ordered within it by Index.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

public class AsphaltMixingStationDetail : AggregateRoot<Guid>
{
    public Guid RecordId { get; set; }

    public int Index { get; set; }

    public string MaterialTitle { get; set; }

    public double QtyHope { get; set; }

    public double Qty { get; set; }
}
