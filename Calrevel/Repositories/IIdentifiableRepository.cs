using Calrevel.Domain;

namespace Calrevel.Repositories
{
	/// <summary>
	/// Declares a repository that supports a GET operation by identifier
	/// </summary>
	/// <typeparam name="TId">Declares the type of Identifier</typeparam>
	/// <typeparam name="T">Declares the entity type</typeparam>
	public interface IIdentifiableRepository<in TId, T>
		where T : class, IIdentifiable<TId>
	{
		/// <summary>
		/// TId is contravariant, and T must implement IIdentifiable of that same TId.
		/// </summary>
		T GetById(TId id);
	}
}
