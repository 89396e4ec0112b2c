/*
 * Serves create, read, update and delete for alarm settings through ABP's CrudAppService, which
 * runs each operation against the repository passed to its base and checks the permission policy
 * named by the matching property first. It adds one unpaged list method that reuses the base's
 * list policy check and DTO mapping over the same repository.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms
{
    public class AsphaltMixingStationAlarmSettingAppService : CrudAppService<AsphaltMixingStationAlarmSetting, AsphaltMixingStationAlarmSettingDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateAsphaltMixingStationAlarmSettingDto, CreateUpdateAsphaltMixingStationAlarmSettingDto>,
        IAsphaltMixingStationAlarmSettingAppService
    {
        private readonly IAsphaltMixingStationAlarmSettingRepository _repository;

        /// <summary>
        /// Single and list reads share one policy name, so granting it allows both, while writes
        /// each need their own suffixed policy.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationAlarmSetting";
        protected override string GetListPolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationAlarmSetting";
        protected override string CreatePolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationAlarmSetting.Create";
        protected override string UpdatePolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationAlarmSetting.Update";
        protected override string DeletePolicyName { get; set; } = "AsphaltMixingStation.AsphaltMixingStationAlarmSetting.Delete";

        public AsphaltMixingStationAlarmSettingAppService(IAsphaltMixingStationAlarmSettingRepository repository)
            : base(repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// 获取所有报警规则
        /// </summary>
        public async Task<ListResultDto<AsphaltMixingStationAlarmSettingDto>> GetAllListAsync()
        {
            // Checking before querying means a caller without the list permission gets an
            // exception and no rows are read.
            await CheckGetListPolicyAsync();
            // Unlike the base paged list, no paging or sorting is applied, so every stored setting
            // is loaded; an empty table yields an empty list.
            var items = await _repository.GetListAsync();
            return new ListResultDto<AsphaltMixingStationAlarmSettingDto>(await MapToGetListOutputDtosAsync(items));
        }
    }
}
