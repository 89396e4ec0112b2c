/*
 * Base for the module's application services, pointing inherited localization and object mapping
 * at this module's resource and AutoMapper context.
 */
using Zalvotia.Ics.AsphaltMixingStation.Localization;
using Volo.Abp.Application.Services;
namespace Zalvotia.Ics.AsphaltMixingStation;
/* Inherit your application services from this class.
 */
public abstract class AsphaltMixingStationAppService : ApplicationService
{
    protected AsphaltMixingStationAppService()
    {
        LocalizationResource = typeof(AsphaltMixingStationResource);
        ObjectMapperContext = typeof(AsphaltMixingStationApplicationModule);
    }
}
