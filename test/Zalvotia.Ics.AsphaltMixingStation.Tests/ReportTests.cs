/*
 * Seeds production records and their material lines through the repositories, then checks the
 * report service. The checks cover material totals with plant, time and rounding rules; Qty per
 * hour, day and month; today's asphalt-content series; and per-material series picked by a type
 * code.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation;

public class ReportTests : AsphaltMixingStationTestBase
{
    /// <summary>
    /// Fixed once for the class; every record time is an offset from today's midnight.
    /// </summary>
    private static readonly DateTime Today = DateTime.Today;

    private IAsphaltMixingStationReportAppService Reports => Get<IAsphaltMixingStationReportAppService>();

    /// <summary>
    /// Every record shares one project and recipe, with AsphaltContent set to qty / 100, so qty 480
    /// gives 4.8; each tuple becomes a detail row pointing at the record.
    /// </summary>
    private async Task AddRecordAsync(string deviceNo, DateTime time, double qty, params (string Title, double QtyHope, double Qty)[] details)
    {
        var record = await Get<IAsphaltMixingStationRecordRepository>().InsertAsync(new AsphaltMixingStationRecord
        {
            DeviceNo = deviceNo, ProjectName = "Ring road", Recipe = "AC-13", RecordTime = time, Qty = qty, EachQty = 200, AsphaltContent = qty / 100
        });
        foreach (var detail in details)
        {
            await Get<IAsphaltMixingStationDetailRepository>().InsertAsync(new AsphaltMixingStationDetail
            {
                RecordId = record.Id, MaterialTitle = detail.Title, QtyHope = detail.QtyHope, Qty = detail.Qty
            });
        }
    }

    [Fact]
    public async Task Material_report_sums_per_device_project_recipe_and_material_with_filters()
    {
        var plant = await Get<IAsphaltMixingStationClientAppService>().CreateAsync(new() { Name = "North", DeviceNo = "D1" });
        await AddRecordAsync("D1", Today.AddHours(1), 200, ("骨料1", 1.234, 1.111), ("矿粉", 1, 1));
        await AddRecordAsync("D1", Today.AddHours(2), 200, ("骨料1", 2.345, 2.222));
        await AddRecordAsync("D2", Today.AddHours(2), 200, ("骨料1", 5, 5));

        var all = (await Reports.GetDetailReportListAsync(new())).Items;
        Assert.Equal(new[] { "D1", "D1", "D2" }, all.Select(d => d.DeviceNo));
        var aggregate = all.Single(d => d.DeviceNo == "D1" && d.MaterialTitle == "骨料1");
        // D1's two records merge per material: QtyHope 1.234 + 2.345 = 3.579 reads as 3.58 and Qty
        // 1.111 + 2.222 = 3.333 reads as 3.33, so sums are rounded to two places.
        Assert.Equal((3.58, 3.33, "North"), (aggregate.QtyHope, aggregate.Qty, aggregate.ClientName));
        // No plant has device D2, so its row has no client name.
        Assert.Null(all.Single(d => d.DeviceNo == "D2").ClientName);

        Assert.Equal(2, (await Reports.GetDetailReportListAsync(new() { ClientId = plant.Id })).Items.Count);
        var window = (await Reports.GetDetailReportListAsync(new() { StartTime = Today.AddHours(1), EndTime = Today.AddHours(2) })).Items;
        // Only the hour-1 record is counted, giving 1 and 1.234 rounded to 1.23, so StartTime is
        // inclusive and EndTime exclusive.
        Assert.Equal(new[] { 1, 1.23 }, window.Select(d => d.QtyHope).Order());
    }

    [Fact]
    public async Task Trend_reports_sum_qty_per_hour_day_and_month()
    {
        await AddRecordAsync("D1", Today.AddMinutes(10), 10);
        await AddRecordAsync("D1", Today.AddMinutes(50), 5);
        await AddRecordAsync("D1", Today.AddHours(1), 7);

        var hours = (await Reports.GetHoursReportListAsync()).Items;
        var days = (await Reports.GetDaysReportListAsync()).Items;
        var months = (await Reports.GetMonthsReportListAsync()).Items;

        Assert.Equal(24, hours.Count);
        // Minutes 10 and 50 share hour 0, so 10 + 5 = 15; hour 1 holds 7, and hours without
        // records still appear as 0.
        Assert.Equal(new[] { 15d, 7, 0 }, hours.Take(3).Select(h => h.Value));
        Assert.Equal(DateTime.DaysInMonth(Today.Year, Today.Month), days.Count);
        // The day and month buckets hold all three records: 10 + 5 + 7 = 22.
        Assert.Equal(22, days[Today.Day - 1].Value);
        Assert.Equal(12, months.Count);
        Assert.Equal(22, months[Today.Month - 1].Value);
    }

    [Fact]
    public async Task Asphalt_content_report_holds_todays_records_under_its_localized_title()
    {
        await AddRecordAsync("D1", Today.AddHours(3), 480);
        await AddRecordAsync("D1", Today.AddDays(-1), 500);

        var group = Assert.Single((await Reports.GetAsphaltContentReportListAsync()).Items);

        Assert.Equal("油石比", group.Title);
        // Only today's record counts: 480 / 100 = 4.8, and yesterday's record is left out.
        Assert.Equal(4.8, Assert.Single(group.Data).Value);
    }

    [Fact]
    public async Task Overproof_report_picks_materials_by_type()
    {
        await AddRecordAsync("D1", Today.AddHours(3), 200, ("骨料1", 100, 100), ("矿粉", 10, 10), ("沥青", 9, 9));
        await AddRecordAsync("D1", Today.AddDays(-1), 200, ("骨料1", 100, 100));

        var aggregate = Assert.Single((await Reports.GetOverproofReportListAsync("GL")).Items);
        // Yesterday's record also holds this material, yet the series has a single point of 50.
        Assert.Equal(("骨料1", 50d), (aggregate.Title, Assert.Single(aggregate.Data).Value));
        Assert.Equal("矿粉", Assert.Single((await Reports.GetOverproofReportListAsync("KF")).Items).Title);
        Assert.Equal(3, (await Reports.GetOverproofReportListAsync("ALL")).Items.Count);
    }
}
