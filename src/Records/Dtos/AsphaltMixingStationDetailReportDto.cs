/*
 * Row of the material report, summed per device, project, recipe and material; ClientName stays
 * null when no plant has the device.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

public class AsphaltMixingStationDetailReportDto
{
    public string DeviceNo { get; set; }

    public string ProjectName { get; set; }

    public string Recipe { get; set; }

    public string MaterialTitle { get; set; }

    public double QtyHope { get; set; }

    public double Qty { get; set; }

    public string ClientName { get; set; }
}
