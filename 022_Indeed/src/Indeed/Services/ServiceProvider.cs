/*
 * A single process-wide wrapper over one Funq Container, reached through Instance. It forwards
 * registrations and resolutions unchanged.
 */
namespace Indeed.Services
{
	using System;
	using System.Diagnostics;

	using Funq;

	sealed public class ServiceProvider
	{
		public static ServiceProvider Instance { get { return instance; } }
		private static readonly ServiceProvider instance = new ServiceProvider();

		readonly Container container = new Container();

		private ServiceProvider() { }

		/// <summary>
		/// DebuggerStepThrough makes the debugger step over these one-line forwards.
		/// </summary>
		[DebuggerStepThrough]
		public void Register<T>(T instance)
		{
			container.Register<T>(instance);
		}

		[DebuggerStepThrough]
		public void Register<T>(Func<Container, T> factory)
		{
			container.Register<T>(factory);
		}

		/// <summary>
		/// A named registration is resolved with ResolveNamed, using the same name and type.
		/// </summary>
		[DebuggerStepThrough]
		public void RegisterNamed<T>(string name, Func<Container, T> factory)
		{
			container.Register<T>(name, factory);
		}

		[DebuggerStepThrough]
		public T Resolve<T>()
		{
			return container.Resolve<T>();
		}

		[DebuggerStepThrough]
		public T ResolveNamed<T>(string name)
		{
			return container.ResolveNamed<T>(name);
		}
	}
}
