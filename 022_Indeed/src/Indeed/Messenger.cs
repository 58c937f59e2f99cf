/*
 * Carries named messages from Send to Register subscribers. Each name is backed by one
 * BehaviorSubject of wrapped messages and one shared stream that unwraps them.
 */
namespace Indeed
{
	using System;
	using System.Collections.Generic;
	using System.Reactive;
	using System.Reactive.Linq;
	using System.Reactive.Subjects;

	public sealed class Messenger
	{
		public static Messenger Instance { get { return instance; } }

		private static readonly Messenger instance = new Messenger();
		/// <summary>
		/// Both maps are static and keyed by name alone, so using one name with two types makes the
		/// as-casts return null.
		/// </summary>
		private static readonly Dictionary<string, Object> subjects = new Dictionary<string, object>();
		private static readonly Dictionary<string, Object> observables = new Dictionary<string, object>();

		class Message<T>
		{
			public T Value { get; private set; }
			public Boolean HasBeenProcessed { get; internal set; }

			public Message(T value)
			{
				Value = value;
			}
		}

		private Messenger() { }

		public void Send(string name)
		{
			Send(name, Unit.Default);
		}

		public void Send<T>(string name, T param)
		{
			(CreateOrGetSubject<T>(name) as ISubject<Message<T>>)
				.OnNext(new Message<T>(param));
		}

		public IObservable<Unit> Register(string name)
		{
			return Register<Unit>(name);
		}

		public IObservable<T> Register<T>(string name)
		{
			return InternalRegister<T>(name);
		}

		private IObservable<T> InternalRegister<T>(string name)
		{
			if (!observables.ContainsKey(name))
			{
				// The subject starts with null and replays its latest message. The null check
				// drops that seed value, and HasBeenProcessed stops an already-delivered message
				// from replaying when the shared stream reconnects. A message sent while nobody is
				// subscribed still reaches the first subscriber to register.
				observables[name] = CreateOrGetSubject<T>(name)
					.Where(m => m != null && !m.HasBeenProcessed)
					.Do(m => m.HasBeenProcessed = true)
					.Select(m => m.Value)
					.Publish().RefCount();
			}
			
			return observables[name] as IObservable<T>;
		}

		private ISubject<Message<T>> CreateOrGetSubject<T>(string name)
		{
			if (!subjects.ContainsKey(name))
				subjects[name] = new BehaviorSubject<Message<T>>(null);

			return subjects[name] as ISubject<Message<T>>;
		}
	}
}
