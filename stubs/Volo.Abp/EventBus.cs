// Stand-in for ABP's Volo.Abp.EventBus (local events).
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.EventBus;

public interface ILocalEventHandler<in TEvent>
{
    Task HandleEventAsync(TEvent eventData);
}

public class LocalEventBus(IServiceProvider serviceProvider) : ITransientDependency
{
    /// <summary>
    /// Runs the handlers immediately, whereas ABP by default waits for the unit of work to
    /// complete.
    /// </summary>
    public virtual async Task PublishAsync<TEvent>(TEvent eventData)
    {
        foreach (var handler in serviceProvider.GetServices<ILocalEventHandler<TEvent>>())
        {
            await handler.HandleEventAsync(eventData);
        }
    }
}
