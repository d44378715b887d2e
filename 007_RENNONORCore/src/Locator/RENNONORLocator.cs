/*
 * Wraps one Autofac container in a process-wide singleton: types are registered on a shared
 * ContainerBuilder, Build is then called once, and every Resolve overload reads the built
 * container. Build keeps the first container, so registrations made after it never become
 * resolvable.
 */
using Autofac;
using Autofac.Core;
using System;

namespace RENNONOR.Core.Locator
{
    public class RENNONORLocator : ILocator
    {
        public static RENNONORLocator Instance { get; } = new RENNONORLocator();

        /// <summary>
        /// Stays null until Build runs; every Resolve overload dereferences it, so resolving before
        /// Build throws a NullReferenceException.
        /// </summary>
        IContainer _container;

        readonly ContainerBuilder _containerBuilder;

        private RENNONORLocator()
        {
            _containerBuilder = new ContainerBuilder();
        }

        public void Build()
        {
            // Only the first call builds; later calls leave the existing container in place.
            if (_container == null)
            {
                _container = _containerBuilder.Build();
            }
        }

        public object Resolve(Type type)
        {
            return _container.Resolve(type);
        }

        public object Resolve(Type type, object param)
        {
            // The argument is offered to any constructor parameter whose type it is assignable to;
            // a null argument only matches a parameter declared as object.
            return _container.Resolve(type, new ResolvedParameter(
                (pi, ctx) => param == null ? pi.ParameterType == typeof(object) : pi.ParameterType.IsInstanceOfType(param),
                (pi, ctx) => param));
        }

        public T Resolve<T>()
        {
            return _container.Resolve<T>();
        }

        public void Register<TInterface, TImplementation>() where TImplementation : TInterface
        {
            // SingleInstance makes the container hand out one shared TImplementation for every
            // resolve of TInterface.
            _containerBuilder.RegisterType<TImplementation>().As<TInterface>().SingleInstance();
        }

        public void Register<T>() where T : class
        {
            _containerBuilder.RegisterType<T>().SingleInstance();
        }


        public void RegisterWithoutSingleInstance<TInterface, TImplementation>() where TImplementation : TInterface
        {
            _containerBuilder.RegisterType<TImplementation>().As<TInterface>();
        }

        public void RegisterWithoutSingleInstance<T>() where T : class
        {
            _containerBuilder.RegisterType<T>();
        }

        public void RegisterWithLifeTimeScope<T>() where T : class
        {
            // Every Resolve here goes to the root container, so these instances are shared within
            // that root scope.
            _containerBuilder.RegisterType<T>().InstancePerLifetimeScope();
        }


    }
}
