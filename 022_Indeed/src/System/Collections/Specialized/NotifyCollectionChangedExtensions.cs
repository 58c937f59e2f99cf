namespace System.Collections.Specialized
{
	using Reactive;
	using Reactive.Linq;

	public static class NotifyCollectionChangedExtensions
	{
		public static IObservable<NotifyCollectionChangedEventArgs> ObserveCollection(this INotifyCollectionChanged collection)
		{
			// A null collection yields a stream that never emits and never ends, so callers need
			// no null check.
			if (collection == null)
				return Observable.Never<NotifyCollectionChangedEventArgs>();

			return Observable.FromEventPattern<NotifyCollectionChangedEventArgs>(collection, "CollectionChanged")
				.Select(a => a.EventArgs);
		}
	}
}
