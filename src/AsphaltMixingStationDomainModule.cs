/*
 * ABP module for the domain layer; it overrides no configuration.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.AsphaltMixingStation;

public class AsphaltMixingStationDomainModule : AbpModule
{
}
