/*
 * Dependency container that registers types, builds, and resolves them by generic or runtime Type;
 * the constraints require TImplementation to be assignable to TInterface and a bare T to be a
 * class.
 */
using System;

namespace RENNONOR.Core.Locator
{
	public interface ILocator
	{
		T Resolve<T>();

		object Resolve(Type type);

		void Register<TInterface, TImplementation>() where TImplementation : TInterface;

		void Register<T>() where T : class;

		void RegisterWithoutSingleInstance<TInterface, TImplementation>() where TImplementation : TInterface;

		void RegisterWithoutSingleInstance<T>() where T : class;

		void RegisterWithLifeTimeScope<T>() where T : class;

		void Build();
	}
}
