/*
 * A single point of a trend series: a time and its value.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

public class AsphaltMixingStationTimeValueDto
{
    public DateTime Time { get; set; }

    public double Value { get; set; }
}
