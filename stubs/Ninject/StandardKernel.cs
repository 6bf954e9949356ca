// Stand-in for Ninject, which the registry does not serve: a small dependency injection kernel written from
// what PricingEngineDependencyModule and its hosts call. Not the Ninject library.
using System;
using System.Collections.Generic;
using System.Linq;
using Ninject.Modules;

namespace Ninject
{
    public class StandardKernel
    {
        private readonly List<Binding> _bindings = new List<Binding>();

        public StandardKernel(params NinjectModule[] modules)
        {
            foreach (var module in modules)
            {
                module.Kernel = this;
                module.Load();
            }
        }

        public BindingSyntax<T> Bind<T>()
        {
            return new BindingSyntax<T>(AddBinding(typeof(T)));
        }

        public T Get<T>()
        {
            return (T)Resolve(typeof(T), null);
        }

        internal Binding AddBinding(Type service)
        {
            var binding = new Binding { Service = service };
            _bindings.Add(binding);
            return binding;
        }

        private object Resolve(Type service, Type injectedInto)
        {
            var candidates = _bindings.Where(b => b.Service == service).ToList();
            var conditional = candidates.Where(b => b.Target != null && b.Target.IsAssignableFrom(injectedInto)).ToList();
            var fitting = conditional.Any() ? conditional : candidates.Where(b => b.Target == null).ToList();
            if (fitting.Count != 1)
            {
                // When no binding or more than one binding fits, this stub throws
                // InvalidOperationException, whereas Ninject throws its own ActivationException.
                throw new InvalidOperationException(string.Format("{0} bindings fit {1} injected into {2}",
                    fitting.Count, service, injectedInto));
            }

            var binding = fitting[0];
            if (binding.Instance != null)
            {
                return binding.Instance;
            }

            // This stub always takes the constructor with the most parameters, whereas Ninject
            // scores constructors by how many parameters it can resolve.
            var constructor = binding.Implementation.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length).First();
            var arguments = constructor.GetParameters()
                .Select(p => Resolve(p.ParameterType, binding.Implementation)).ToArray();
            var instance = constructor.Invoke(arguments);
            if (binding.Singleton)
            {
                binding.Instance = instance;
            }
            return instance;
        }
    }

    internal class Binding
    {
        public Type Service;
        public Type Implementation;
        public Type Target;
        public object Instance;
        public bool Singleton;
    }

    public class BindingSyntax<T>
    {
        private readonly Binding _binding;

        internal BindingSyntax(Binding binding)
        {
            _binding = binding;
        }

        public BindingSyntax<T> To<TImplementation>() where TImplementation : T
        {
            _binding.Implementation = typeof(TImplementation);
            return this;
        }

        public BindingSyntax<T> ToConstant(T value)
        {
            _binding.Instance = value;
            return this;
        }

        public BindingSyntax<T> InSingletonScope()
        {
            _binding.Singleton = true;
            return this;
        }

        public BindingSyntax<T> WhenInjectedInto<TTarget>()
        {
            _binding.Target = typeof(TTarget);
            return this;
        }
    }
}
