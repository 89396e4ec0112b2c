/*
 * Runs the plant, alarm-setting and detail services against a fresh database. It covers plant CRUD
 * and soft delete, list sorting and paging, alarm-setting deletion, and detail lists per record,
 * with the details seeded through the repository.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation;

public class PlantAlarmDetailTests : AsphaltMixingStationTestBase
{
    [Fact]
    public async Task Plants_are_created_read_updated_listed_and_soft_deleted()
    {
        var service = Get<IAsphaltMixingStationClientAppService>();
        var plant = await service.CreateAsync(new() { Name = "North", DeviceNo = "D1" });
        Assert.NotEqual(Guid.Empty, plant.Id);

        await service.UpdateAsync(plant.Id, new() { Name = "South", DeviceNo = "D1" });
        Assert.Equal("South", (await service.GetAsync(plant.Id)).Name);
        // The unpaged list holds just the renamed plant.
        Assert.Equal("South", Assert.Single((await service.GetAllListAsync()).Items).Name);

        await service.DeleteAsync(plant.Id);
        // AsNoTracking reads the stored row, which still exists with IsDeleted true, so deletion
        // only marks the plant.
        Assert.True(Get<AsphaltMixingStationDbContext>().Clients.AsNoTracking().Single().IsDeleted);
        // The unpaged list, the paged count and GetAsync all treat the marked plant as gone;
        // GetAsync throws EntityNotFoundException.
        Assert.Empty((await service.GetAllListAsync()).Items);
        Assert.Equal(0, (await service.GetListAsync(new())).TotalCount);
        await Assert.ThrowsAsync<EntityNotFoundException>(() => service.GetAsync(plant.Id));
    }

    [Fact]
    public async Task Plant_list_sorts_pages_and_counts()
    {
        var service = Get<IAsphaltMixingStationClientAppService>();
        foreach (var name in new[] { "B", "C", "A" })
        {
            await service.CreateAsync(new() { Name = name, DeviceNo = name });
        }

        // Trace: B, C, A sorted by Name desc give C, B, A; skipping one and taking one leaves B,
        // while TotalCount ignores paging and stays 3.
        var page = await service.GetListAsync(new PagedAndSortedResultRequestDto { Sorting = "Name desc", SkipCount = 1, MaxResultCount = 1 });

        Assert.Equal(3, page.TotalCount);
        Assert.Equal("B", Assert.Single(page.Items).Name);
    }

    [Fact]
    public async Task Alarm_settings_are_created_listed_and_deleted()
    {
        var service = Get<IAsphaltMixingStationAlarmSettingAppService>();
        // The alarm-setting input has no fields, so an empty DTO is enough to create one.
        var kept = await service.CreateAsync(new());
        var deleted = await service.CreateAsync(new());

        await service.DeleteAsync(deleted.Id);

        Assert.Equal(kept.Id, Assert.Single((await service.GetAllListAsync()).Items).Id);
        await Assert.ThrowsAsync<EntityNotFoundException>(() => service.GetAsync(deleted.Id));
    }

    [Fact]
    public async Task Details_of_one_record_come_ordered_by_index()
    {
        var repository = Get<IAsphaltMixingStationDetailRepository>();
        var recordId = Guid.NewGuid();
        await repository.InsertAsync(new AsphaltMixingStationDetail { RecordId = recordId, Index = 2 });
        // This Index 0 row belongs to another record, so it checks that the list filters by
        // RecordId before ordering.
        await repository.InsertAsync(new AsphaltMixingStationDetail { RecordId = Guid.NewGuid(), Index = 0 });
        await repository.InsertAsync(new AsphaltMixingStationDetail { RecordId = recordId, Index = 1 });
        var service = Get<IAsphaltMixingStationDetailAppService>();

        var details = await service.GetAllListAsync(recordId);

        // The rows went in as 2 then 1, so the 1, 2 result shows ordering by Index rather than by
        // insertion.
        Assert.Equal(new[] { 1, 2 }, details.Select(d => d.Index));
        Assert.Equal(2, (await service.GetAsync(details[1].Id)).Index);
        // The default paged request is not tied to a record and counts all three rows.
        Assert.Equal(3, (await service.GetListAsync(new())).TotalCount);
    }
}
