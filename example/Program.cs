/*
 * Seeds an empty SQLite file with one plant, a recipe for it, one mixing record and two material
 * details. It then prints, as JSON, what the plant, detail, report and cache services return for
 * that data.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records;

// File.Delete does nothing when the file is absent, so the first run also works.
File.Delete("asphalt-example.db");
// All services below come from the root provider, so the scoped DbContext is one shared instance
// for the run, disposed with the provider at the end.
using var provider = AsphaltMixingStationHost.Start("Data Source=asphalt-example.db");
var json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
void Print(string title, object value) => Console.WriteLine($"{title}: {JsonSerializer.Serialize(value, json)}");

var plants = provider.GetRequiredService<IAsphaltMixingStationClientAppService>();
var plant = await plants.CreateAsync(new() { Name = "North plant", DeviceNo = "AMS-001" });
await provider.GetRequiredService<IAsphaltMixingStationClientRecipeAppService>().CreateAsync(new() { ClientId = plant.Id });

var record = await provider.GetRequiredService<IAsphaltMixingStationRecordRepository>().InsertAsync(new()
{
    DeviceNo = "AMS-001", ProjectName = "Ring road", Recipe = "AC-13", RecordTime = DateTime.Now, Qty = 4000, EachQty = 4000, AsphaltContent = 4.8
});
var details = provider.GetRequiredService<IAsphaltMixingStationDetailRepository>();
await details.InsertAsync(new() { RecordId = record.Id, Index = 2, MaterialTitle = "矿粉", QtyHope = 200, Qty = 204.5 });
await details.InsertAsync(new() { RecordId = record.Id, Index = 1, MaterialTitle = "骨料1", QtyHope = 3600, Qty = 3590.25 });

var reports = provider.GetRequiredService<IAsphaltMixingStationReportAppService>();
Print("Plants", (await plants.GetAllListAsync()).Items);
Print("Details", await provider.GetRequiredService<IAsphaltMixingStationDetailAppService>().GetAllListAsync(record.Id));
Print("Material report", (await reports.GetDetailReportListAsync(new() { ClientId = plant.Id })).Items);
Print("This hour", (await reports.GetHoursReportListAsync()).Items[DateTime.Now.Hour]);
Print("Cached plant", await provider.GetRequiredService<AsphaltMixingStationClientRecipeCacheManager>().GetClientCacheAsync("AMS-001"));
