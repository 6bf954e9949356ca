using System.Collections.Generic;

namespace Calrevel.ServiceLocation
{
	/// <summary>
	/// Abstraction of IoC container providing access to object instances.
	/// </summary>
	public interface IServiceLocationProvider
	{
		/// <summary>
		/// Gets an instance of type <typeparamref name="T"/>.
		/// </summary>
		/// <typeparam name="T">The type of object to retrieve.</typeparam>
		/// <returns>An instance of type <typeparamref name="T"/>.</returns>
		T Get<T>();
		
		/// <summary>
		/// Gets a named instance of type <typeparamref name="T"/>.
		/// </summary>
		/// <typeparam name="T">The type of object to retrieve.</typeparam>
		/// <param name="namedInstance">The name of the <typeparamref name="T"/> to get.</param>
		/// <returns>An instance of type <typeparamref name="T"/> with the name <see paramref="namedInstance"/>.</returns>
		T Get<T>(string namedInstance);

		/// <summary>
		/// Gets an instance of each available type <typeparamref name="T"/>.
		/// </summary>
		/// <typeparam name="T">The type of object to retrieve.</typeparam>
		/// <returns>A list of instances of type <typeparamref name="T"/>.</returns>
		IEnumerable<T> GetAll<T>();
	}
}
