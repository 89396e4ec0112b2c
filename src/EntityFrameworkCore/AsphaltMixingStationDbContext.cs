/*
 * EF Core context over five tables: plants, plant recipes, alarm settings, mixing records and
 * their material details. It configures no model of its own, so keys and columns follow EF Core
 * conventions, and the host supplies the provider through the options constructor.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

public class AsphaltMixingStationDbContext : DbContext
{
    public DbSet<AsphaltMixingStationClient> Clients { get; set; }

    public DbSet<AsphaltMixingStationClientRecipe> ClientRecipes { get; set; }

    public DbSet<AsphaltMixingStationAlarmSetting> AlarmSettings { get; set; }

    public DbSet<AsphaltMixingStationRecord> Records { get; set; }

    public DbSet<AsphaltMixingStationDetail> Details { get; set; }

    public AsphaltMixingStationDbContext(DbContextOptions<AsphaltMixingStationDbContext> options)
        : base(options)
    {
    }
}
