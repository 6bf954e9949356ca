/*
 * Registers the pricing engine's Ninject bindings: each class in the assembly is bound to its
 * interfaces by convention, apart from the four excluded types, and the price scheme service gets
 * explicit wiring.
 */
using Ninject.Extensions.Conventions;
using Ninject.Modules;
using Calrevel.KeyValueStore;
using Calrevel.PricingPlatform.PricingEngine.Query;
using Calrevel.PricingPlatform.PricingEngine.Repositories;

namespace Calrevel.PricingPlatform.PricingEngine
{
    public class PricingEngineDependencyModule : NinjectModule
    {
        public override void Load()
        {
            this.Kernel.Bind(x => x
                                      .FromThisAssembly()
                                      .SelectAllClasses().Excluding(
                                          typeof (CachedPriceSchemeService), 
                                          typeof (PriceSchemeService),
                                          typeof (CachedPriceSchemeRepository),
                                          typeof (CachedCinemaGroupRepository))
                                      .BindAllInterfaces()
                );

            // One store instance is shared, so all caching wrappers read and write the same cache.
            Bind<IKeyValueStore>().To<SystemCacheStore>().InSingletonScope();

            Bind<IPriceSchemeService>().To<CachedPriceSchemeService>();
            // The conditional binding hands the plain service only to the caching wrapper; any
            // other consumer of IPriceSchemeService gets the wrapper.
            Bind<IPriceSchemeService>().To<PriceSchemeService>().WhenInjectedInto<CachedPriceSchemeService>();
        }
    }
}
