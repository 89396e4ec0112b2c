/*
 * Optional material-report filters; a null filter is not applied, StartTime is inclusive and
 * EndTime is exclusive.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

public class AsphaltMixingStationDetailReportRequestDto
{
    public Guid? ClientId { get; set; }

    public DateTime? StartTime { get; set; }

    public DateTime? EndTime { get; set; }
}
