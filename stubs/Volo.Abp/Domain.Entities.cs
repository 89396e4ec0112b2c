// Stand-in for ABP's Volo.Abp.Domain.Entities.
namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    /// <summary>
    /// Settable from outside here; ABP's Id has a protected setter.
    /// </summary>
    public TKey Id { get; set; }
}

public abstract class AggregateRoot<TKey> : Entity<TKey>
{
}

public class EntityNotFoundException(Type entityType, object id)
    : Exception($"{entityType.Name} {id} was not found.")
{
}
