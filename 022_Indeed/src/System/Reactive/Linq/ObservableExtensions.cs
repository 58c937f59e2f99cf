/*
 * Reactive extension methods for keyed caching, can-execute streams, conditional side effects,
 * Messenger signals, error fallback, and subscriptions that swallow or report errors. Busy and
 * BasicCatch share the "CallInProgress" message name, so BasicCatch's fallback also clears the
 * busy flag.
 */
namespace System.Reactive.Linq
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Reactive;
	using System.Reactive.Concurrency;
	using System.Reactive.Disposables;
	using System.Reactive.Subjects;
	using System.Windows;

	using Indeed;
	using Indeed.Services;
	using Indeed.Services.Messenging;

	public static class ObservableExtensions
	{
		public static IObservable<T> MemoizeUntilCompleted<T>(this IObservable<T> source, String key)
		{
			return ObservableEx<T>.Memoize(key, source);
		}

		public static IObservable<Boolean> CanExecute<T>(this IObservable<T> observable, Func<T, Boolean> predicate, CompositeDisposable disposable)
		{
			// The subject holds false until the source emits. The subscription and the subject
			// both go into disposable, so disposing it ends both; a null composite leaves them
			// undisposed.
			var subject = new BehaviorSubject<Boolean>(false);

			observable
				.Subscribe(a => subject.OnNext(predicate(a)))
				.DisposeWith(disposable);

			subject.DisposeWith(disposable);

			return subject;
		}

		public static IObservable<Boolean> CanExecute(this IObservable<Boolean> observable)
		{
			return Observable.Return(false).Merge(observable);
		}

		public static IObservable<T> StartWith<T>(this IObservable<T> observable, T startingValue)
		{
			return Observable.Return(startingValue).Merge(observable);
		}

		public static IObservable<T> IgnoreLast<T>(this IObservable<T> observable)
		{
			// Drops the first value the source emits and lets all later values pass.
			return observable.Skip(1);
		}

		public static IObservable<T> NoDefault<T>(this IObservable<T> observable)
		{
			// Drops values equal to default(T), e.g. 0 for Int32 or null for references.
			return observable.Where(c => !EqualityComparer<T>.Default.Equals(c, default(T)));
		}

		public static IObservable<T> If<T>(this IObservable<T> observable, Func<T, Boolean> predicate, Action<T> then, Action<T> @else = null)
		{
			// Runs then or @else as a side effect and passes every value on unchanged.
			return observable.Do(i =>
				{
					if (predicate(i))
						then(i);
					else if (@else != null)
						@else(i);
				});
		}

		public static IObservable<TResult> SelectIf<T, TResult>(this IObservable<T> observable, Predicate<T> predicate, Func<T, TResult> then, Func<T, TResult> @else)
		{
			return observable.Select(i => predicate(i) ? then(i) : @else(i));
		}

		public static IObservable<Unit> SelectUnit<T>(this IObservable<T> observable)
		{
			return observable.Select(_ => Unit.Default);
		}

		public static IObservable<T> Busy<T>(this IObservable<T> observable, Boolean notify = true)
		{
			if (notify)
			{
				// Observable.Start sends CallInProgress true on each subscription, then the
				// source's values follow. CallInProgress false is sent when the sequence ends,
				// fails or is disposed.
				return Observable.Start(() => Messenger.Instance.Send("CallInProgress", true))
						.SelectMany(_ => observable)
						.Finally(() => Messenger.Instance.Send("CallInProgress", false));
			}

			return observable;
		}

		public static IObservable<T> SendMessage<T>(this IObservable<T> observable, String message)
		{
			return observable.SendMessage(message, Unit.Default);
		}

		public static IObservable<T> SendMessage<T, TParam>(this IObservable<T> observable, String message, TParam param)
		{
			return observable.Do(_ => Messenger.Instance.Send(message, param));
		}

		public static IObservable<T> BasicCatch<T>(this IObservable<T> observable)
		{
			return observable.BasicCatch(() => default(T));
		}

		public static IObservable<T> BasicCatch<T>(this IObservable<T> observable, Func<T> factory)
		{
			// On any error, the rest of the stream becomes one value from factory, evaluated only
			// at that point because of Defer, and CallInProgress false is sent.
			return observable.Catch(Observable.Defer(() =>
				Observable.Return(factory()).Do(_ => Messenger.Instance.Send("CallInProgress", false))));
		}

		public static IDisposable SilentSubscribe<T>(this IObservable<T> observable)
		{
			// The empty error handler stops Subscribe from rethrowing an error.
			return observable.Subscribe(_ => { }, err => { }, () => { });
		}

		/// <summary>
		/// As SilentSubscribe; the subscription is kept in the given disposables, ending with them.
		/// </summary>
		public static IDisposable SilentSubscribe<T>(this IObservable<T> observable, System.Reactive.Disposables.CompositeDisposable disposables)
		{
			var subscription = observable.SilentSubscribe();
			disposables.Add(subscription);
			return subscription;
		}

		/// <summary>
		/// As SilentSubscribe, each value going to onNext.
		/// </summary>
		public static IDisposable SilentSubscribe<T>(this IObservable<T> observable, Action<T> onNext)
		{
			return observable.Subscribe(onNext, err => { }, () => { });
		}

		public static IDisposable SubscribeWithBasicErrorHandling<T>(this IObservable<T> observable, String errorMessage)
		{
			return observable.SubscribeWithBasicErrorHandling(Actions<T>.Empty, Actions.Empty, errorMessage);
		}

		public static IDisposable SubscribeWithBasicErrorHandling<T>(this IObservable<T> observable, Action<T> onNext, String errorMessage)
		{
			return observable.SubscribeWithBasicErrorHandling(onNext, Actions.Empty, errorMessage);
		}

		public static IDisposable SubscribeWithBasicErrorHandling<T>(this IObservable<T> observable, Action<T> onNext, Action onCompleted, String errorMessage)
		{
			// The messaging service is resolved when an error occurs and shows errorMessage
			// together with the exception's message.
			Action<Exception> onError = err =>
				ServiceProvider.Instance.Resolve<IMessengingService>().Show(errorMessage, err.Message, MessageBoxButton.OK);

			return observable.Subscribe(onNext, onError, onCompleted);
		}
	}
}
