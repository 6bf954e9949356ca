using System;
using System.Collections.Generic;


namespace Calrevel.ServiceLocation
{
  public class ServiceLocator
  {
    private static IServiceLocationProvider _currentServiceLocationProvider;

    public static IServiceLocationProvider Current
    {
      get
      {
        if (_currentServiceLocationProvider == null)
        {
          throw new ApplicationException("IServiceLocator not set");
        }
        return _currentServiceLocationProvider;
      }
    }

    public static void SetLocationProvider(IServiceLocationProvider locationProvider)
    {
      _currentServiceLocationProvider = locationProvider;
    }

    public static bool IsSet
    {
      get { return _currentServiceLocationProvider != null; }
    }
  }

  public interface IServiceLocationProvider : IServiceProvider
  {
    T Get<T>();

    object Get(Type type);

    T Get<T>(string namedInstance);

    IEnumerable<T> GetAll<T>();

  }
}
