/*
 * Gives each test class instance a fresh database file in the temp folder and starts the host on
 * it. On Dispose, it releases the provider first and then deletes the file.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Zalvotia.Ics.AsphaltMixingStation;

public abstract class AsphaltMixingStationTestBase : IDisposable
{
    private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}.db");

    protected AsphaltMixingStationTestBase()
    {
        Provider = AsphaltMixingStationHost.Start($"Data Source={_databasePath}");
    }

    protected ServiceProvider Provider { get; }

    protected T Get<T>()
    {
        return Provider.GetRequiredService<T>();
    }

    public void Dispose()
    {
        Provider.Dispose();
        File.Delete(_databasePath);
    }
}
