/*
 * Registers this ABP application module and sets up AutoMapper-based object mapping scoped to its
 * own mapping context.
 */
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Volo.Abp.Application;
namespace Zalvotia.Ics.AsphaltMixingStation;
[DependsOn(typeof(AsphaltMixingStationDomainModule),
    typeof(AsphaltMixingStationApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule))]
public class AsphaltMixingStationApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<AsphaltMixingStationApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // With validate set, the maps added from this assembly are checked for unmapped
            // destination members when they are built.
            options.AddMaps<AsphaltMixingStationApplicationModule>(validate: true);
        });
    }
}
