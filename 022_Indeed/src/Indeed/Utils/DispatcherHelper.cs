/*
 * Helpers for running work on the UI dispatcher or after a delay.
 */
namespace Indeed.Utils
{
	using System;
	using System.Reactive;
	using System.Reactive.Subjects;
	using System.Reactive.Concurrency;
	using System.Reactive.Linq;

	public static class DispatcherHelper
	{
		public static DispatcherScheduler Dispatcher = DispatcherScheduler.Instance;

		public static void SafeDispatch(Action action)
		{
			// Runs the action inline when already on the dispatcher's thread; otherwise it queues
			// the action there.
			if (DispatcherScheduler.Instance.Dispatcher.CheckAccess())
				action();
			else
				Scheduler.Schedule(DispatcherScheduler.Instance, action);
		}


		public static void Do(Action action, IScheduler scheduler, double milliseconds = 10000)
		{
			// Runs the action once after the delay, ten seconds by default, on the given
			// scheduler.
			Observable.Timer(TimeSpan.FromMilliseconds(milliseconds), scheduler)
				.Take(1)
				.Subscribe(_ => action());
		}
	}
}
