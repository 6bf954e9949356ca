namespace Calrevel.Repositories
{
	/// <summary>
	/// Declares a repository that supports a GET operation
	/// </summary>
	/// <typeparam name="T">Declares the entity type</typeparam>
	/// <remarks>This interface is used with single entity stored
	/// in database</remarks>
	public interface IGetSingleRepository<out T> 
		where T : class
	{
		/// <summary>
		/// Return the single entity supported by the repository.
		/// </summary>
		/// <returns>Returns the single entity supported by the repository.</returns>
		T Get();
	}
}
