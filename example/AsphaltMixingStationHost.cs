/*
 * Builds a DI container whose database context uses SQLite with the given connection string, then
 * registers the module graph rooted at AsphaltMixingStationApplicationModule.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;
using Zalvotia.Ics.AsphaltMixingStation;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public static class AsphaltMixingStationHost
{
    public static ServiceProvider Start(string connectionString)
    {
        var services = new ServiceCollection();
        services.AddDbContext<AsphaltMixingStationDbContext>(options => options.UseSqlite(connectionString));
        services.AddApplication<AsphaltMixingStationApplicationModule>();
        var provider = services.BuildServiceProvider();
        // EnsureCreated builds the schema from the model; a database that already has tables is
        // left as it is.
        provider.GetRequiredService<AsphaltMixingStationDbContext>().Database.EnsureCreated();
        return provider;
    }
}
