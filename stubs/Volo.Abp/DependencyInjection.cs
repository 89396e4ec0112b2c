// Stand-in for ABP's Volo.Abp.DependencyInjection.
namespace Volo.Abp.DependencyInjection;

public interface ITransientDependency
{
}
