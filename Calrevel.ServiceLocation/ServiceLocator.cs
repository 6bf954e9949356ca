using System;
using System.Collections.Generic;


namespace Calrevel.ServiceLocation
{
  /// <summary>
  /// Process-wide holder for a single provider. SetLocationProvider must run before Current is
  /// read.
  /// </summary>
  public class ServiceLocator
  {
    private static IServiceLocationProvider _currentServiceLocationProvider;

    public static IServiceLocationProvider Current
    {
      get
      {
        if (_currentServiceLocationProvider == null)
        {
          // Reading Current before a provider is set throws instead of returning null. Use IsSet
          // to test without an exception.
          throw new ApplicationException("IServiceLocator not set");
        }
        return _currentServiceLocationProvider;
      }
    }

    /// <summary>
    /// Replaces any earlier provider for the whole process. Passing null makes Current throw again.
    /// </summary>
    public static void SetLocationProvider(IServiceLocationProvider locationProvider)
    {
      _currentServiceLocationProvider = locationProvider;
    }

    public static bool IsSet
    {
      get { return _currentServiceLocationProvider != null; }
    }
  }

  /// <summary>
  /// Abstraction of IoC container providing access to object instances.
  /// </summary>
  public interface IServiceLocationProvider : IServiceProvider
  {
    /// <summary>
    /// Gets an instance of type <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">The type of object to retrieve.</typeparam>
    /// <returns>An instance of type <typeparamref name="T"/>.</returns>
    T Get<T>();

    /// <summary>
    /// Non-generic form of Get&lt;T&gt;, for types known only at run time.
    /// </summary>
    object Get(Type type);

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
