/*
 * Titled series of time-value points, as the trend reports return.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

public class AsphaltMixingStationGroupTimeValueDto
{
    public string Title { get; set; }

    public List<AsphaltMixingStationTimeValueDto> Data { get; set; }
}
