// Stand-in for ABP's Volo.Abp namespace.
namespace Volo.Abp;

public interface ISoftDelete
{
    bool IsDeleted { get; set; }
}

public sealed class NullDisposable : IDisposable
{
    public static readonly NullDisposable Instance = new();

    public void Dispose()
    {
    }
}
