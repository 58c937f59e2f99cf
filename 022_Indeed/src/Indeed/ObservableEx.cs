/*
 * Shares one subscription per key among callers of Memoize, with a separate cache for each T. The
 * entry is removed when the source ends, fails or loses its last subscriber, so the next call
 * builds a fresh one.
 */
namespace Indeed
{
	using System;
	using System.Reactive;
	using System.Reactive.Linq;
	using System.Reactive.Subjects;
	using System.Linq.Expressions;
	using System.Collections.Generic;

	public static class ObservableEx<T>
	{
		static readonly IDictionary<string, IObservable<T>> cache = new Dictionary<string, IObservable<T>>();

		public static IObservable<T> Memoize(string key, IObservable<T> source)
		{
			if (!cache.ContainsKey(key))
			{
				cache[key] = source
					.Finally(() => cache.RemoveSafe(key))
					.Publish().RefCount();
			}

			return cache[key];
		}
	}
}
