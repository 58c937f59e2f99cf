namespace Indeed.Commands
{
	using System;
	using System.Reactive;
	using System.Reactive.Linq;
	using System.Reactive.Subjects;

	class AsyncCommand<T> : Command, IAsyncCommand<T>
	{
		public IObservable<Boolean> IsBusy { get { return isBusy; } }
		public Action<T> CallbackPredicate { get; set; }

		private readonly Func<IAsyncData<T>> action;

		private readonly BehaviorSubject<Boolean> isBusy = new BehaviorSubject<Boolean>(false);

		public AsyncCommand(Func<IAsyncData<T>> action) : base()
		{
			this.action = action;
		}

		public AsyncCommand(Func<IAsyncData<T>> action, IObservable<Boolean> canExecute)
			: this(action)
		{
			Initialize(canExecute);
		}

		public override void Execute(Object parameter = null)
		{
			// Busy goes true before action runs. It goes false after each value the IAsyncData
			// produces, before the callback sees that value, and when it ends or fails while busy.
			if (CanExecute(parameter))
			{

				Observable.Start(() => isBusy.OnNext(true))
					.SelectMany(_ => action())
					.Do(_ => isBusy.OnNext(false))
					.Do(a => CallbackPredicate.SafeExecute(a))
					.Finally(() => { if (isBusy.Value) isBusy.OnNext(false); })
					.SilentSubscribe();
			}
		}
	}

	class AsyncCommand<T, TResult> : Command, IAsyncCommand<TResult>
	{
		public IObservable<Boolean> IsBusy { get { return isBusy; } }
		public Action<TResult> CallbackPredicate { get; set; }

		private readonly Func<T, IAsyncData<TResult>> action;

		private readonly BehaviorSubject<Boolean> isBusy = new BehaviorSubject<Boolean>(false);

		public AsyncCommand(Func<T, IAsyncData<TResult>> action) : base()
		{
			this.action = action;
		}

		public AsyncCommand(Func<T, IAsyncData<TResult>> action, IObservable<Boolean> canExecute)
			: this(action)
		{
			Initialize(canExecute);
		}

		/// <summary>
		/// A null parameter is checked with base.CanExecute like a parameter of type T. A non-null
		/// parameter of another type throws instead of returning false.
		/// </summary>
		public override Boolean CanExecute(Object parameter = null)
		{
			if (parameter != null && !(parameter is T))
				throw new ArgumentException("The type of the parameter is not the same as the type of the Command");

			return (parameter == null || parameter is T) && base.CanExecute(parameter);
		}

		public override void Execute(Object parameter = null)
		{
			if (CanExecute(parameter))
			{
				// Same busy and callback order as the single-type command. The parameter is cast
				// to T when the action is invoked.
				Observable.Start(() => isBusy.OnNext(true))
					.SelectMany(_ => action(parameter == null ? default(T) : (T)parameter))
					.Do(_ => isBusy.OnNext(false))
					.Do(a => CallbackPredicate.SafeExecute(a))
					.Finally(() => { if (isBusy.Value) isBusy.OnNext(false); })
					.SilentSubscribe();
			}
		}
	}
}
