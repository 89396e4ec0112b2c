// Stand-in for ABP's Volo.Abp.Modularity, with conventional registration.
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Modularity;

public abstract class AbpModule
{
    internal ServiceConfigurationContext ServiceConfigurationContext { get; set; }

    public virtual void ConfigureServices(ServiceConfigurationContext context)
    {
    }

    protected void Configure<TOptions>(Action<TOptions> configureOptions) where TOptions : class
    {
        ServiceConfigurationContext.Services.Configure(configureOptions);
    }
}

[AttributeUsage(AttributeTargets.Class)]
public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
{
    public Type[] DependedTypes { get; } = dependedTypes;
}

public class ServiceConfigurationContext(IServiceCollection services)
{
    public IServiceCollection Services { get; } = services;
}

public static class AbpApplicationServiceCollectionExtensions
{
    public static IServiceCollection AddApplication<TStartupModule>(this IServiceCollection services)
        where TStartupModule : AbpModule
    {
        var moduleTypes = new List<Type>();
        AddWithDependencies(typeof(TStartupModule), moduleTypes);
        foreach (var type in moduleTypes.Select(m => m.Assembly).Distinct().SelectMany(a => a.GetTypes())
                     .Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && typeof(ITransientDependency).IsAssignableFrom(t)))
        {
            services.AddTransient(type, provider =>
            {
                var service = ActivatorUtilities.CreateInstance(provider, type);
                type.GetProperty("LazyServiceProvider")?.SetValue(service, provider);
                return service;
            });
            // Each interface the class implements, other than ITransientDependency, resolves to
            // it, while ABP by default exposes a class only as itself and as interfaces whose
            // names match its own.
            foreach (var serviceType in type.GetInterfaces().Where(i => i != typeof(ITransientDependency)))
            {
                services.AddTransient(serviceType, provider => provider.GetRequiredService(type));
            }
        }

        var context = new ServiceConfigurationContext(services);
        foreach (var moduleType in moduleTypes)
        {
            var module = (AbpModule)Activator.CreateInstance(moduleType)!;
            module.ServiceConfigurationContext = context;
            // Only ConfigureServices runs; ABP modules also get pre-configure, post-configure and
            // initialization calls.
            module.ConfigureServices(context);
        }

        return services;
    }

    private static void AddWithDependencies(Type moduleType, List<Type> moduleTypes)
    {
        foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(d => d.DependedTypes))
        {
            AddWithDependencies(dependency, moduleTypes);
        }

        if (!moduleTypes.Contains(moduleType))
        {
            moduleTypes.Add(moduleType);
        }
    }
}
