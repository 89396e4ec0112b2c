/*
 * Checks that recipe reads carry their plant's name. Also checks that the recipe cache manager
 * keeps plants by device number, recipe lists by plant id and a current recipe per device number,
 * and that changes made through the services evict stale entries.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Ctos;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

namespace Zalvotia.Ics.AsphaltMixingStation;

public class RecipeCacheTests : AsphaltMixingStationTestBase
{
    /// <summary>
    /// Each property resolves its service again on every access, always from this test's provider.
    /// </summary>
    private IAsphaltMixingStationClientAppService Clients => Get<IAsphaltMixingStationClientAppService>();

    private IAsphaltMixingStationClientRecipeAppService Recipes => Get<IAsphaltMixingStationClientRecipeAppService>();

    private AsphaltMixingStationClientRecipeCacheManager Cache => Get<AsphaltMixingStationClientRecipeCacheManager>();

    [Fact]
    public async Task Recipes_are_listed_per_plant_with_the_plant_name()
    {
        var north = await Clients.CreateAsync(new() { Name = "North", DeviceNo = "D1" });
        var south = await Clients.CreateAsync(new() { Name = "South", DeviceNo = "D2" });
        var recipe = await Recipes.CreateAsync(new() { ClientId = north.Id });
        await Recipes.CreateAsync(new() { ClientId = south.Id });

        // The created recipe already carries the name of the plant its ClientId points to.
        Assert.Equal("North", recipe.ClientName);
        // The ClientId filter leaves out the recipe made for the south plant.
        Assert.Equal("North", Assert.Single((await Recipes.GetListAsync(new() { ClientId = north.Id })).Items).ClientName);

        await Recipes.UpdateAsync(recipe.Id, new() { ClientId = south.Id });
        // Moving the recipe to the south plant changes the name that the next read returns.
        Assert.Equal("South", (await Recipes.GetAsync(recipe.Id)).ClientName);

        await Recipes.DeleteAsync(recipe.Id);
        // After the moved recipe is deleted, the south plant keeps only its own recipe.
        Assert.Single((await Recipes.GetListAsync(new() { ClientId = south.Id })).Items);
    }

    [Fact]
    public async Task Cache_keeps_plants_recipe_lists_and_current_recipes()
    {
        var plant = await Clients.CreateAsync(new() { Name = "North", DeviceNo = "D1" });
        var recipe = await Recipes.CreateAsync(new() { ClientId = plant.Id });
        Assert.Equal(plant.Id, (await Cache.GetClientCacheAsync("D1")).Id);
        Assert.Equal(recipe.Id, Assert.Single(await Cache.GetClientRecipeListCacheAsync(plant.Id)).Id);

        Assert.Null(await Cache.GetClientCacheAsync("D2"));
        // D2 is inserted straight through the DbContext, bypassing the services, and the test
        // expects the earlier miss to still be returned.
        var dbContext = Get<AsphaltMixingStationDbContext>();
        dbContext.Add(new AsphaltMixingStationClient { DeviceNo = "D2" });
        await dbContext.SaveChangesAsync();
        Assert.Null(await Cache.GetClientCacheAsync("D2"));

        var current = new AsphaltMixingStationClientRecipeCto { Id = recipe.Id, ClientId = plant.Id };
        await Cache.SetClientCurrentRecipeCacheAsync("D1", current);
        Assert.Equal(recipe.Id, (await Cache.GetClientCurrentRecipeCacheAsync("D1")).Id);
        await Cache.RemoveClientCurrentRecipeCacheAsync("D1");
        Assert.Null(await Cache.GetClientCurrentRecipeCacheAsync("D1"));
        await Cache.SetClientCurrentRecipeCacheAsync("D1", current);
        // Removing by plant id also clears the entry stored under the plant's device number, D1.
        await Cache.RemoveClientCurrentRecipeCacheAsync(plant.Id);
        Assert.Null(await Cache.GetClientCurrentRecipeCacheAsync("D1"));
    }

    [Fact]
    public async Task Changing_a_plant_or_a_recipe_evicts_its_caches()
    {
        // This miss must not outlive creation: the next D1 lookup has to return the new plant, and
        // after the update its new name.
        Assert.Null(await Cache.GetClientCacheAsync("D1"));
        var plant = await Clients.CreateAsync(new() { Name = "North", DeviceNo = "D1" });
        Assert.Equal("North", (await Cache.GetClientCacheAsync("D1")).Name);
        await Clients.UpdateAsync(plant.Id, new() { Name = "South", DeviceNo = "D1" });
        Assert.Equal("South", (await Cache.GetClientCacheAsync("D1")).Name);

        Assert.Empty(await Cache.GetClientRecipeListCacheAsync(plant.Id));
        var recipe = await Recipes.CreateAsync(new() { ClientId = plant.Id });
        Assert.Single(await Cache.GetClientRecipeListCacheAsync(plant.Id));
        await Cache.SetClientCurrentRecipeCacheAsync("D1", new() { Id = recipe.Id, ClientId = plant.Id });
        // Updating a recipe, even without changing its plant, clears the device's current recipe.
        await Recipes.UpdateAsync(recipe.Id, new() { ClientId = plant.Id });
        Assert.Null(await Cache.GetClientCurrentRecipeCacheAsync("D1"));
        await Recipes.DeleteAsync(recipe.Id);
        Assert.Empty(await Cache.GetClientRecipeListCacheAsync(plant.Id));

        await Clients.DeleteAsync(plant.Id);
        // Deleting the plant evicts its entry under D1.
        Assert.Null(await Cache.GetClientCacheAsync("D1"));
    }
}
