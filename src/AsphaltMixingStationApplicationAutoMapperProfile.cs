/*
 * Declares the AutoMapper maps between domain entities and their DTOs or cache objects, which the
 * module loads and validates at startup.
 */
using AutoMapper;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
namespace Zalvotia.Ics.AsphaltMixingStation;
public class AsphaltMixingStationApplicationAutoMapperProfile : Profile
{
    public AsphaltMixingStationApplicationAutoMapperProfile()
    {
        // ClientName is skipped here and left unset by the mapper, which also keeps startup
        // validation from flagging it as unmapped.
        CreateMap<AsphaltMixingStationRecord, AsphaltMixingStationRecordDto>()
            .ForMember(x => x.ClientName, options => options.Ignore());
        CreateMap<AsphaltMixingStationDetail,AsphaltMixingStationDetailDto>();
        CreateMap<Clients.AsphaltMixingStationClient, Clients.Dtos.AsphaltMixingStationClientDto>();
        // MemberList.None turns off unmapped-member validation for this input-to-entity map, so
        // entity members missing from the input DTO are not reported.
        CreateMap<Clients.Dtos.CreateUpdateAsphaltMixingStationClientDto, Clients.AsphaltMixingStationClient>(MemberList.None);

        CreateMap<Alarms.AsphaltMixingStationAlarmSetting, Alarms.Dtos.AsphaltMixingStationAlarmSettingDto>();
        CreateMap<Alarms.Dtos.CreateUpdateAsphaltMixingStationAlarmSettingDto, Alarms.AsphaltMixingStationAlarmSetting>(MemberList.None);

        CreateMap<Clients.AsphaltMixingStationClientRecipe, Clients.Dtos.AsphaltMixingStationClientRecipeDto>()
            .ForMember(x => x.ClientName, options => options.Ignore());
        CreateMap<Clients.AsphaltMixingStationClientRecipe, Clients.Ctos.AsphaltMixingStationClientRecipeCto>();
        CreateMap<Clients.Dtos.CreateUpdateAsphaltMixingStationClientRecipeDto, Clients.AsphaltMixingStationClientRecipe>(MemberList.None);
    }
}
