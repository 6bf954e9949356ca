using System.Linq;

namespace Calrevel.Repositories
{
	/// <summary>
	/// Declares a repository that supports a GET operation
	/// </summary>
	/// <typeparam name="T">Declares the entity type</typeparam>
	public interface IGetAllRepository<out T> 
	{
		/// <summary>
		/// Returns IQueryable, so further operators compose onto the query, which runs only when
		/// enumerated.
		/// </summary>
		IQueryable<T> GetAll();
	}
}
