// Stand-in for ABP's Volo.Abp.Data: disabling a filter is an empty scope.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Data;

public interface IDataFilter
{
    IDisposable Disable<TFilter>() where TFilter : class;
}

public class DataFilter : IDataFilter, ITransientDependency
{
    public IDisposable Disable<TFilter>() where TFilter : class
    {
        return NullDisposable.Instance;
    }
}
