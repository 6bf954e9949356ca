/*
 * Contracts for entities with a settable ID, and for services that return those entities all at
 * once as an IQueryable or one at a time by ID.
 */
using System.Linq;

namespace Calrevel.Domain
{
    public interface IIdentifiable<TId>
    {
        TId ID { get; set; }
    }

    public interface IDomainService<TId, T> where T : class, IIdentifiable<TId>
    {
        IQueryable<T> GetAll();

        T GetById( TId id );
    }
}
