// Stand-in for Ninject.Extensions.Conventions, written from PricingEngineDependencyModule's calls:
// binds every interface of the public non-abstract classes of the calling assembly. Not the Ninject library.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Ninject.Extensions.Conventions
{
    public static class KernelConventionExtensions
    {
        public static void Bind(this StandardKernel kernel, Action<ConventionSyntax> configure)
        {
            configure(new ConventionSyntax(kernel));
        }
    }

    public class ConventionSyntax
    {
        private readonly StandardKernel _kernel;
        private Assembly _assembly;
        private IEnumerable<Type> _classes;

        internal ConventionSyntax(StandardKernel kernel)
        {
            _kernel = kernel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConventionSyntax FromThisAssembly()
        {
            _assembly = Assembly.GetCallingAssembly();
            return this;
        }

        public ConventionSyntax SelectAllClasses()
        {
            _classes = _assembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract);
            return this;
        }

        public ConventionSyntax Excluding(params Type[] types)
        {
            _classes = _classes.Except(types);
            return this;
        }

        public void BindAllInterfaces()
        {
            foreach (var type in _classes)
            {
                foreach (var service in type.GetInterfaces())
                {
                    _kernel.AddBinding(service).Implementation = type;
                }
            }
        }
    }
}
