// Stand-in for the TinyIoC container, which NuGet here does not serve: a working container with
// Current, Register and Resolve; registered types are singletons, made with constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TinyIoC
{
	public sealed class TinyIoCContainer
	{
		private readonly Dictionary<Type, Func<object>> _registrations = new Dictionary<Type, Func<object>>();

		public static TinyIoCContainer Current { get; } = new TinyIoCContainer();

		public void Register<RegisterType, RegisterImplementation>()
			where RegisterType : class
			where RegisterImplementation : class, RegisterType
		{
			var instance = new Lazy<object>(() => Construct(typeof(RegisterImplementation)));
			_registrations[typeof(RegisterType)] = () => instance.Value;
		}

		public void Register<RegisterType>(RegisterType instance) where RegisterType : class
		{
			_registrations[typeof(RegisterType)] = () => instance;
		}

		public ResolveType Resolve<ResolveType>() where ResolveType : class
		{
			return (ResolveType)Resolve(typeof(ResolveType));
		}

		private object Resolve(Type type)
		{
			lock (_registrations)
			{
				if (_registrations.TryGetValue(type, out var factory))
					return factory();
			}
			if (type.IsAbstract || type.IsInterface)
				throw new InvalidOperationException("Unable to resolve type: " + type.FullName);
			return Construct(type);
		}

		private object Construct(Type type)
		{
			// The constructor with the most parameters, each resolved from the container.
			var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
			return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
		}
	}
}
