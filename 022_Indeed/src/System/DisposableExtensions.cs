/*
 * Adds a disposable to a CompositeDisposable, and does nothing when either one is null.
 */
namespace System
{
	using System.Reactive.Disposables;

	public static class DisposableExtensions
	{
		public static void DisposeWith(this IDisposable disposable, CompositeDisposable composite)
		{
			if (composite != null && disposable != null)
				composite.Add(disposable);
		}
	}
}
