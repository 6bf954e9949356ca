using Calrevel.Domain;

namespace Calrevel.Repositories
{
	/// <summary>
	/// Declares a repository that supports the GET operations: all entities and by identifier
	/// </summary>
	/// <typeparam name="TId">Declares the type of Identifier</typeparam>
	/// <typeparam name="T">Declares the entity type</typeparam>
	public interface IReadOnlyRepository<TId, T> : IGetAllRepository<T>, IIdentifiableRepository<TId, T>
		where T : class, IIdentifiable<TId>
	{
	}
}
