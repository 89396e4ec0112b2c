// Stand-in for ABP's Volo.Abp.MultiTenancy: this host has no tenants.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.MultiTenancy;

public interface IMultiTenant
{
}

public interface ICurrentTenant
{
    IDisposable Change(Guid? id);
}

public class CurrentTenant : ICurrentTenant, ITransientDependency
{
    public IDisposable Change(Guid? id)
    {
        return NullDisposable.Instance;
    }
}
