/*
 * Marker type naming the module's localization resource; it has no members.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Localization;

public class AsphaltMixingStationResource
{
}
