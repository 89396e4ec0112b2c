// Stand-in for ABP's Volo.Abp.AutoMapper.
using System.Reflection;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Modularity;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperModule : AbpModule
{
}

public class AbpAutoMapperOptions
{
    public List<Assembly> Assemblies { get; } = [];

    public bool Validate { get; set; }

    public void AddMaps<TModule>(bool validate = false)
    {
        Assemblies.Add(typeof(TModule).Assembly);
        Validate |= validate;
    }
}

public static class AbpAutoMapperServiceCollectionExtensions
{
    /// <summary>
    /// TContext is ignored, and each call adds another registration of one shared IMapper; ABP
    /// registers a mapping provider for that context.
    /// </summary>
    public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services)
    {
        return services.AddSingleton<IMapper>(provider =>
        {
            var options = provider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
            var configuration = new MapperConfiguration(c => c.AddMaps(options.Assemblies));
            if (options.Validate)
            {
                configuration.AssertConfigurationIsValid();
            }

            return configuration.CreateMapper();
        });
    }
}
