/*
 * Output copy of one material line, with the same fields as the detail entity.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

public class AsphaltMixingStationDetailDto : EntityDto<Guid>
{
    public Guid RecordId { get; set; }

    public int Index { get; set; }

    public string MaterialTitle { get; set; }

    public double QtyHope { get; set; }

    public double Qty { get; set; }
}
