// Stand-in for Ninject's module type, written from PricingEngineDependencyModule's calls. Not the Ninject library.

namespace Ninject.Modules
{
    public abstract class NinjectModule
    {
        public StandardKernel Kernel { get; internal set; }

        public abstract void Load();

        protected BindingSyntax<T> Bind<T>()
        {
            return Kernel.Bind<T>();
        }
    }
}
