using System;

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
    }
}
