// Stand-in for the Infrastructure library's domain-model base types (the library is not served):
// only the members that the Domain project uses.
namespace Infrastructure.Core.DomainModel
{
    public interface IEntityWithTypedId<TId>
    {
        TId Id { get; }
    }

    public abstract class EntityWithTypedId<TId> : IEntityWithTypedId<TId>
    {
        public virtual TId Id { get; protected set; }
    }

    public abstract class Entity : EntityWithTypedId<int>
    {
    }
}

namespace Infrastructure.Data.NHibernate.FluentNHibernate
{
    public interface IAutoPersistenceModelGenerator
    {
        global::FluentNHibernate.Automapping.AutoPersistenceModel Generate();
    }
}
